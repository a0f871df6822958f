/*
 * Drives a dress-up pony that idles, plays a random tap reaction when tapped, and turns about its
 * vertical axis when dragged sideways. SuperStart builds a two-stage machine (Idle and Touch),
 * which OnTick advances each frame, and wires a trigger collider and a drag handler to the touch
 * callbacks. Each stage's enter handler subscribes to an animation-completion event and its exit
 * handler unsubscribes, so only the active stage reacts. A drag sets a flag that stops the release
 * from counting as a tap.
 */
using System;
using Holoville.HOTween;
using UnityEngine;

public class P004Pony : Pony
{
	public P004Pony()
	{
	}

	public static P004Pony Replace(GameObject go)
	{
		return Pony.Replace<P004Pony>(Singleton<GameManager>.Instance.SelectPonyKey, go);
	}
	
	protected override void SuperAwake()
	{
		base.SuperAwake();
	}

	protected override void SuperStart()
	{
		base.SuperStart();
		// The stage machine has to exist before OnTick calls its Update, and the touch callbacks
		// read it too.
		this.InitStage();
		this.InitTouchEvent();
	}

	protected override void SuperDestroy()
	{
		base.SuperDestroy();
	}

	protected override void OnTick()
	{
		base.OnTick();
		this.mStage.Update(Time.deltaTime);
	}

	protected void InitStage()
	{
		this.mStage = new TORVILOR.StagePerformer();
		this.mStage.Add("Idle", new TORVILOR.EventStage(this.OnIdleEnter), new TORVILOR.EventStage(this.OnIdleUpdate), new TORVILOR.EventStage(this.OnIdleExit));
		this.mStage.Add("Touch", new TORVILOR.EventStage(this.OnTouchEnter), new TORVILOR.EventStage(this.OnTouchUpdate), new TORVILOR.EventStage(this.OnTouchExit));
		this.mStage.SetNextStage("Idle");
	}

	protected void InitTouchEvent()
	{
		BoxCollider boxCollider = base.gameObject.AddComponent<BoxCollider>();
		// A height of 1.4 centred at 0.7 makes the box span local y 0 to 1.4, so it rests on the
		// pony's origin.
		boxCollider.size = new Vector3(1f, 1.4f, 1f);
		boxCollider.center = new Vector3(0f, 0.7f, 0f);
		boxCollider.isTrigger = true;
		DragObject dragObject = base.gameObject.AddComponent<DragObject>();
		dragObject.NoTouchEffect = true;
		dragObject.CanDragMove = false;
		dragObject.OnTouchBegin += new DragObject.EventTouchBegin(this.OnTouchSelfBegin);
		dragObject.OnTouchEnd += new DragObject.EventTouchEnd(this.OnTouchSelfEnd);
		dragObject.OnMoving += new DragObject.EventMoving(this.OnMoveSelf);
		// The starting facing is stored so ResetLookAt can turn back to it; this replaces the
		// field's default of 180.
		this.mPonyAngle = base.transform.localRotation.eulerAngles.y;
		this.mOrginAngle = this.mPonyAngle;
	}

	protected void OnIdleEnter(TORVILOR.Stage stage)
	{
		this.PlayAnimation("showClt_idle", WrapMode.Loop, 0.3f, 0.9f);
		base.OnAnimationCompletedWithName += new Entity.AnimationCompletedWithName(this.OnIdleAniCompleted);
	}

	protected void OnIdleAniCompleted(string name, Entity sender, int loopTimes)
	{
		if (name == "showClt_idle")
		{
			// After more than four idle loops, Range(1, 3) picks showClt_01 or showClt_02; when
			// any other clip finishes, idle plays again.
			if (loopTimes > 4)
			{
				this.PlayAnimation("showClt_0" + UnityEngine.Random.Range(1, 3).ToString(), WrapMode.Loop, 0.3f, 0.9f);
			}
		}
		else
		{
			this.PlayAnimation("showClt_idle", WrapMode.Loop, 0.3f, 0.9f);
		}
	}


	protected void OnIdleUpdate(TORVILOR.Stage stage)
	{
	}

	protected void OnIdleExit(TORVILOR.Stage stage)
	{
		base.OnAnimationCompletedWithName -= new Entity.AnimationCompletedWithName(this.OnIdleAniCompleted);
	}

	protected void OnTouchEnter(TORVILOR.Stage stage)
	{
		// Range(1, 4) excludes 4, so one of chr_tap01 to chr_tap03 plays.
		this.PlayAnimation("chr_tap0" + UnityEngine.Random.Range(1, 4).ToString(), WrapMode.Loop, 0.3f, 0.9f);
		base.OnAnimationCompleted += new Entity.AnimationCompleted(this.OnTouchAniCompleted);
	}

	protected void OnTouchAniCompleted()
	{
		this.mStage.SetNextStage("Idle");
	}

	protected void OnTouchUpdate(TORVILOR.Stage stage)
	{
	}

	protected void OnTouchExit(TORVILOR.Stage stage)
	{
		base.OnAnimationCompleted -= new Entity.AnimationCompleted(this.OnTouchAniCompleted);
	}

	protected bool OnTouchSelfBegin(DragObject sender)
	{
		this.mIsMoved = false;
		return false;
	}

	protected bool OnMoveSelf(DragObject sender, Vector2 delta)
	{
		this.mIsMoved = true;
		// For example, a drag of 100 is clamped to 60 and turns the pony by -30 degrees.
		delta.x = Mathf.Clamp(delta.x, -60f, 60f);
		this.mPonyAngle -= delta.x / 2f;
		// Killing the running tween stops successive drags from fighting over localRotation.
		HOTween.Kill(base.transform);
		HOTween.To(base.transform, 0.15f, "localRotation", Quaternion.Euler(0f, this.mPonyAngle, 0f));
		return false;
	}

	protected bool OnTouchSelfEnd(DragObject sender)
	{
		// Only a release with no drag, after the current stage has run for more than 0.3 seconds,
		// starts Touch.
		if (!this.mIsMoved && this.mStage.GetCurStageInstance().TickTime > 0.3f)
		{
			this.mStage.SetNextStage("Touch");
		}
		return true;
	}

	public void ResetLookAt()
	{
		this.mPonyAngle = this.mOrginAngle;
		HOTween.Kill(base.transform);
		HOTween.To(base.transform, 0.6f, "localRotation", Quaternion.Euler(0f, this.mPonyAngle, 0f));
	}

	protected TORVILOR.StagePerformer mStage;

	protected bool mIsMoved;

	protected float mOrginAngle;

	protected float mPonyAngle = 180f;
}
