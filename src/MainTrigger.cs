/*
 * Base for map pickups built from a MainTriggerTemplate looked up by name. Create instantiates the
 * template's prefab, names it with the key and adds the component, so Awake can find the template
 * by that name. Main and OnTriggerLeave are set after Awake but before Start. On first contact
 * with a CHAR-layer collider it runs OnTrigger and strips its own physics, and subclasses call
 * LeaveMap to report leaving.
 */
using UnityEngine;
using Holoville.HOTween;

public class MainTrigger : MonoBehaviour
{
    public ED_Void OnTriggerLeave;
    public MainScene Main;
    public MainTriggerTemplate Template;
    protected ParticleSystem mEffectPS;

    public static T Create<T>(string key, GameObject parent, MainScene main, ED_Void onLeave) where T : MainTrigger
    {
        GameObject obj = WJUtils.InstantiatePrefab(MainTriggerTemplate.Tem(key).PrefabPath, parent, true);
        // The name must be set before AddComponent, because Awake runs inside it and reads the
        // template from this name.
        obj.name = key;
        T trigger = obj.AddComponent<T>();
        trigger.Main = main;
        trigger.OnTriggerLeave = onLeave;
        return trigger;
    }

    private void Awake()
    {
        Template = MainTriggerTemplate.Tem(gameObject.name);
        SuperAwake();
    }

    private void Start()
    {
        SuperStart();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("CHAR"))
        {
            OnTrigger(collision);
            // Removing the body and collider makes the contact fire only once.
            Destroy(rigidbody);
            Destroy(collider);
        }
    }

    private void LateUpdate()
    {
        if (rigidbody)
        {
            // Woken every frame so the frozen body does not fall asleep.
            rigidbody.WakeUp();
        }
    }

    protected virtual void SuperAwake()
    {
    }

    protected virtual void SuperStart()
    {
        gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
        gameObject.AddComponent<Rigidbody>();
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        if (gameObject.collider == null)
        {
            gameObject.AddComponent<BoxCollider>();
        }
        HOTween.Kill(transform);
        HOTween.To(transform, 0.6f, "localScale", Vector3.one, false, Holoville.HOTween.EaseType.EaseInOutBack, 0f);
        // The trigger starts at zero scale and grows to full size over 0.6 s.
        transform.localScale = Vector3.zero;
    }

    protected void LeaveMap()
    {
        if (OnTriggerLeave != null)
        {
            OnTriggerLeave();
        }
    }

    protected virtual void OnTrigger(Collision collision)
    {
        if (Template.ParticleEffect != string.Empty)
        {
            // Kept so subclasses can stop the effect later.
            mEffectPS = Common.ShowParticles(Template.ParticleEffect, gameObject, -1f);
        }
        if (Template.SoundID != string.Empty)
        {
            Common.PlaySoundEffect(Template.SoundID);
        }
    }
}
