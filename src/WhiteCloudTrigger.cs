/*
 * A white cloud that skips the base effect and sound, leaves the map at once on contact, shrinks
 * after a 0.3 s delay and is destroyed at 2 s.
 */
using UnityEngine;
using Holoville.HOTween;

public class WhiteCloudTrigger : MainTrigger
{
    public static WhiteCloudTrigger Create(string key, GameObject parent, MainScene main, ED_Void onLeave)
    {
        return MainTrigger.Create<WhiteCloudTrigger>(key, parent, main, onLeave);
    }

    protected override void OnTrigger(Collision collision)
    {
        LeaveMap();
        Destroy(gameObject, 2);
        HOTween.To(transform, 0.6f, "localScale", Vector3.zero, false, Holoville.HOTween.EaseType.EaseInBack, 0.3f);
    }
}
