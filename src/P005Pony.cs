using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The pony of P005: it walks, or flies, to a task position on its NavMeshAgent, turns to mDesRot there and
/// tells the scene through OnArrived.
/// </summary>
public class P005Pony : Pony {

	public delegate void PonyEvent();

	public event PonyEvent OnArrived;

	public NavMeshAgent mAgent;

	// The rotation the pony turns to when it arrives; the scene sets it before each move.
	public Quaternion mDesRot = Quaternion.identity;

	protected bool mIsMoving;
	protected bool mIsFly;

	public static new P005Pony Replace(int key, GameObject go)
	{
		return Pony.Replace<P005Pony>(key, go);
	}

	protected override void SuperAwake()
	{
		base.SuperAwake();

		mAgent = gameObject.AddComponent<NavMeshAgent>();
	}

	protected override void SuperStart()
	{
		base.SuperStart();

		PlayAnimation("idle", WrapMode.Loop);
	}

	public void PlayAnimation(string name, WrapMode wm)
	{
		PlayAnimation(name, wm, 0.3f);
	}

	/// <summary>
	/// isFly picks the flying clips over the walking ones; the agent stops stoppingDistance short of destination.
	/// </summary>
	public void MoveToDestination(Vector3 destination, bool isFly, float stoppingDistance)
	{
		mIsFly = isFly;
		mAgent.stoppingDistance = stoppingDistance;
		mAgent.SetDestination(destination);
		mIsMoving = true;
		PlayAnimation(isFly ? "fly_walk" : "walk_01", WrapMode.Loop);
	}

	protected override void OnTick()
	{
		base.OnTick();

		// The agent drops its path on arrival.
		if (mIsMoving && !mAgent.hasPath)
		{
			mIsMoving = false;
			HOTween.To(transform, 0.3f, "rotation", mDesRot);
			PlayAnimation(mIsFly ? "fly_idle" : "idle", WrapMode.Loop);
			if (OnArrived != null)
			{
				OnArrived();
			}
		}
	}
}
