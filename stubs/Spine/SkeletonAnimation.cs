// Stand-in for spine-unity's SkeletonAnimation: the named animation is a blank clip of one second
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public Spine.AnimationState state = new Spine.AnimationState();
	public float timeScale = 1;
	string mAnimationName;
	float mTime;

	public string AnimationName
	{
		get { return mAnimationName; }
		set
		{
			mAnimationName = value;
			mTime = 0;
		}
	}

	void Update()
	{
		if (mAnimationName == null || mTime >= 1) return;
		mTime += Time.deltaTime * timeScale;
		if (mTime >= 1) state.RaiseComplete();
	}
}
