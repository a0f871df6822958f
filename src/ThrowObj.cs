/*
 * Moves the object on a ballistic arc from where it stands to TargetPos. Launch records the start
 * and works out the flight time; Update then places the object by elapsed time and calls the
 * stored callback on arrival. Horizontal motion is linear, so x and z reach the target when the
 * time runs out, and the vertical speed may be raised so a higher target is reachable.
 */
using UnityEngine;


public class ThrowObj : MonoBehaviour 
{
	[Range(0.01f,10f)]
	public float Gravity = 9.8f;					//重力
	public float VerticalVelocity = 10.0f;			//直线速度
	public Vector3 TargetPos = Vector3.zero;		//目标地点

	protected bool mIsLaunching = false;			//是否已经开始抛了
	protected Vector3 mLaunchPosition = Vector3.zero;	//抛的开始位置
	protected ED_Void_Go mOnArrived = null;			//抛到地方了的时候的回调
	protected float mElapseTime = 0;				//当前抛的时间
	protected float mLaunchTime = 0;				//应该需要抛出去的时间

	protected virtual void SuperAwake() {}

	protected virtual void SuperStart() {}

	protected virtual void OnUpdate() {}

	void Awake()
	{

		SuperAwake ();
	}

	void Start ()
	{
		// A Launch made before Start runs (in the frame the component is added) keeps its start.
		if (!mIsLaunching)
			mLaunchPosition = transform.position;

		SuperStart ();
	}
	
	void Update ()
	{
		if (mIsLaunching) {

			mElapseTime += Time.deltaTime;

			//算出抛的时间，之后带入下面的公式
			float et = Mathf.Clamp (mElapseTime, 0f, mLaunchTime);

			//按时间算出每个el下应该移动的X Z 距离
			float movedX = (TargetPos.x - mLaunchPosition.x)/mLaunchTime;
			float movedZ = (TargetPos.z - mLaunchPosition.z) / mLaunchTime;

			// Height follows v·t − ½·g·t², with t clamped to the flight time so the last frame
			// lands on the end of the arc.
			transform.position = mLaunchPosition + new Vector3(movedX*et, VerticalVelocity*et - 0.5f * et * et * Gravity, movedZ * et);

			if (mElapseTime >= mLaunchTime) {
				// Cleared before the callback, so it fires once and a Launch made inside the
				// callback stays active.
				mIsLaunching = false;

				if (mOnArrived != null)
					mOnArrived (gameObject);
			}
		}

		OnUpdate ();
	}

	//算出在直线速度x重力时，设定的高度应该抛出多久，才能让物体落在目标材质上
	float CalcVerticalVelocityAndTime()
	{
		float distanceY = TargetPos.y - mLaunchPosition.y;

		if (distanceY >= 0) {
			//抛起的最大高度

			//在满足合理的抛出过程的前提下，至少需要这样大的直线速度才可以完成抛物
			float vv = Mathf.Sqrt(Gravity * distanceY*2);

			//如果已经设定的直线速度小于这个值，那说明Y轴高度太高，现实上是不可实现这样的抛物过程的。只有强制修改直线速度了
			VerticalVelocity = Mathf.Clamp(VerticalVelocity, Mathf.Max(vv, 0.1f), float.MaxValue);
		}

		//抛物，落地的时间，时间越长，说明抛下时相应会越高
		float res = 0.0f;
				
		//如果直线速度向上，那说明目标在天上，直线速度向下说明目标在水地下。
		if (VerticalVelocity > 0) {

			res = (VerticalVelocity) / Gravity;

			//------- 抛到最高点可达的高度
			float maxH = VerticalVelocity * res - 0.5f * Gravity * res * res;

			if (distanceY > 0 && Mathf.Abs (distanceY - maxH) < 0.01f)
				return res;

			//------- 跳到最高处可达的剩余高度
			distanceY = maxH - distanceY;
			// Time up to the apex plus the fall from it, e.g. g 9.8, v 9.8, same height: 1 s up to
			// 4.9, 1 s down, 2 s in all.
			res += Mathf.Sqrt(2 * distanceY / Gravity);
			return res;

		} else {
			float tmpT = VerticalVelocity / Gravity;

			// Positive root of v·t − ½·g·t² = distanceY; e.g. v 0 and a target 4.9 lower with g
			// 9.8 gives 1 s.
			res = Mathf.Sqrt (tmpT * tmpT - 2 * distanceY / Gravity) + tmpT;
			return res;
		}

	}

	/// <summary>
	/// 抛出
	/// </summary>
	/// <param name="callback">抛到后的回调</param>
	/// <param name="targetPos">目标点</param>
	/// <param name="verticalVelocity">直线速度，默认设置为1.0</param>
	/// <param name="gravity">重力，方向向下，默认设置为9.8</param>
	/// <returns>预计的抛出时间.</returns>
	public float Launch( ED_Void_Go callback, Vector3 targetPos, 
					     float verticalVelocity = 1.0f, float gravity = 9.8f
				       )
	{
		TargetPos = targetPos;
		VerticalVelocity = verticalVelocity;
		Gravity = gravity;
		mLaunchPosition = transform.position;
		mOnArrived = callback;
		mIsLaunching = true;
		mElapseTime = 0.0f;
		mLaunchTime = CalcVerticalVelocityAndTime ();
		return mLaunchTime;
	}
}
