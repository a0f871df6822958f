using UnityEngine;

/// <summary>
/// Sits on an animation controller of a cutscene: relays the clip's events (an action, an animation
/// of the BehaviourTarget) and tells every listener when the controller's animation has finished.
/// </summary>
[RequireComponent(typeof(Animation))]
public class AniEventReceiver : MonoBehaviour
{
	public delegate void ED_Void_S(string info);

	public static event ED_Void OnFinish;
	public static event ED_Void_S OnAction;

	public GameObject BehaviourTarget;
	protected bool mIsPlaying = false;

	/// <summary>
	/// Every receiver under the named root, inactive ones too.
	/// </summary>
	public static AniEventReceiver[] Query(string rootName)
	{
		return GameObject.Find(rootName).GetComponentsInChildren<AniEventReceiver>(true);
	}

	void Update()
	{
		// Raised once each time the controller's animation stops playing.
		bool playing = animation.isPlaying;
		if (mIsPlaying && !playing && OnFinish != null) OnFinish();
		mIsPlaying = playing;
	}

	public void AER_Action(string info)
	{
		if (OnAction != null) OnAction(info);
	}

	public void AER_PlayAnimation(string animationName)
	{
		Entity entity = BehaviourTarget != null ? BehaviourTarget.GetComponent<Entity>() : null;
		if (entity != null) entity.PlayAnimation(animationName, WrapMode.Once, 0.3f, 0.9f);
	}
}
