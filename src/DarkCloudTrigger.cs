/*
 * A dark cloud that, on contact, plays the template effect, slows the pony with a snow overlay and
 * a sound, and five seconds later shrinks, stops its effect and leaves the map.
 */
using UnityEngine;
using Holoville.HOTween;

public class DarkCloudTrigger : MainTrigger
{
    public static DarkCloudTrigger Create(string key, GameObject parent, MainScene main, ED_Void onLeave)
    {
        return MainTrigger.Create<DarkCloudTrigger>(key, parent, main, onLeave);
    }

    protected override void OnTrigger(Collision collision)
    {
        base.OnTrigger(collision);
        // The cloud reports leaving only after this 5 s delay, not at the moment of contact.
        Invoke("OnTriggerOver", 5f);
        MainPony pony = collision.collider.GetComponent<MainPony>();
        if (pony)
        {
            Common.ShowParticles("SnowCamera", GameObject.Find("UI Root"), 5);
            Common.PlaySoundEffect("Flymode:04");
            pony.Slowdown();
        }
    }

    private void OnTriggerOver()
    {
        // Destruction waits 3 s so the 0.6 s shrink can finish first.
        Destroy(gameObject, 3);
        HOTween.To(transform, 0.6f, "localScale", Vector3.zero, false, Holoville.HOTween.EaseType.EaseInBack, 0f);
        if (mEffectPS)
        {
            mEffectPS.Stop();
        }
        LeaveMap();
    }
}
