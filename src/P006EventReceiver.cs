/*
 * Forwards events from the required Animation component to script. Two string events relay to
 * delegates that other code assigns, one plays a looping clip on BehaviourTarget's Pony, and one
 * plays a sound. Because of ExecuteInEditMode, these receivers also exist in edit mode.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
[ExecuteInEditMode]
public class P006EventReceiver : MonoBehaviour {

    public delegate void Event(string param);

    public Event OnEventJump;
    public Event OnEventShowJumpBtn;

    public GameObject BehaviourTarget;
    public void AER_Action(string param)
    {
        if (OnEventJump != null)
        {
            OnEventJump(param);
        }
    }

    public void ShowJumpBtnAction(string param)
    {
        if (OnEventShowJumpBtn != null)
        {
            OnEventShowJumpBtn(param);
        }
    }

    public void AER_PlayAnimation(string animationName)
    {
        // Each condition guards the next lookup, so a missing target, Animation or Pony makes this
        // silently do nothing.
        if (BehaviourTarget != null && BehaviourTarget.animation != null && BehaviourTarget.animation.GetComponent<Pony>() != null)
        {
            BehaviourTarget.animation.GetComponent<Pony>().PlayAnimation(animationName, WrapMode.Loop, 0.3f, 0.9f);
        }
    }

    public void AER_PlaySoundEffect(string soundId)
    {
        Common.PlaySoundEffect(soundId);
    }
}
