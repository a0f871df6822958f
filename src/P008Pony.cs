/*
 * Shared racing pony that runs a stage machine keyed by PonyStage names. Stages are registered in
 * InitStage and advanced from OnPreTick, and OnTick then moves the pony along local x. Collisions
 * choose the next stage: pickups, the end point, or obstacle types that map to impact stages.
 * Speed is eased toward DestSpeed, which SetMoveSpeed sets either at once or after a delay.
 * OnFinish, OnBreakRush and OnGetSpeedUp let outside code react to the race.
 */
using UnityEngine;
using DG.Tweening;
using TORVILOR;

public class P008Pony : Pony
{

	public enum PonyStage
	{
		Ready = 0, Rush = 1, Jump = 2,
		/// <summary>
		/// These implicit members take the values 3 to 6. Stages are looked up by ToString name,
		/// not by number.
		/// </summary>
		Impact_CloudObs, Impact_ParticleObs,Impact_FenceObs,Impact_Banana,
		Finish = 7, Ranking = 8
	}

	public delegate void EventP008Pony (P008Pony sender);
	public event EventP008Pony OnFinish;
	public event EventP008Pony OnBreakRush;
	public event EventP008Pony OnGetSpeedUp;

	public float CurSpeed;
	public float DestSpeed;
	public float Acc = 6;
	public float DefaultSpeed = 2;

	protected BoxCollider mObsTestCollider;
	protected string mTargetObsKey = string.Empty;
	protected StagePerformer mStagePer;
	/// <summary>
	/// Holds the target of the single pending delayed speed change that OnSetMoveSpeed applies.
	/// </summary>
	protected float mMoveSpeedChache;
	protected bool mIsRushing;
	protected ParticleSystem mSpeedUpPsEffect;
	protected TrailRenderer mTrailRenderer;

	protected override void SuperAwake ()
	{
		base.SuperAwake ();
		this.InitObsTestCollider ();
		this.InitRigidbody ();
		this.InitSpeedUpEffect ();
		this.InitStage ();
	}

	protected override void SuperStart ()
	{
		base.SuperStart ();
	}

	protected override void OnPreTick ()
	{
		base.OnPreTick ();
		mStagePer.Update (Time.deltaTime);
	}

	protected override void OnTick ()
	{
		base.OnTick ();
		this.Moving ();
	}

	void OnCollisionEnter (Collision collision)
	{
		// A SpeedUp pickup is destroyed even while rushing, but while rushing it gives no boost
		// and raises no event.
		if (collision.gameObject.name == "SpeedUp") {
			GameObject.Destroy (collision.gameObject);
			if (!mIsRushing) {
				if (this.CanSpeedUp ()) {
					this.SetMoveSpeedByDefault (0f, 1.1f);
					this.SetMoveSpeedByDefault (1f, 1f);
				}
				if (this.OnGetSpeedUp != null)
					this.OnGetSpeedUp (this);
			}
		} else if (collision.gameObject.name == "PR_EndPoint") {
			this.SetStage (PonyStage.Finish, true);
		} else {
			P008Obstacle obs = collision.gameObject.GetComponent<P008Obstacle> ();
			if (obs) {
				obs.HitMe (this.NeedVoice);
				// The key must be stored before SetStage, because the impact Enter handlers look
				// up the pony animation with it. Template types outside 1 to 4 still call HitMe
				// but change no stage.
				mTargetObsKey = obs.Template.key;
				switch (obs.Template.Type) {
				case 1:
					this.SetStage (PonyStage.Impact_FenceObs, true);
					break;
				case 2:
					this.SetStage (PonyStage.Impact_ParticleObs, true);
					break;
				case 3:
					this.SetStage (PonyStage.Impact_CloudObs, true);
					break;
				case 4:
					this.SetStage (PonyStage.Impact_Banana, true);
					break;
				}
			}
		}
	}

	protected virtual bool CanSpeedUp ()
	{
		return true;
	}

	#region Private
	protected void InitObsTestCollider ()
	{
		mObsTestCollider = WJUtils.FindGameObjectByName (this.gameObject, "Bip01").AddComponent<BoxCollider> ();
		mObsTestCollider.center = new Vector3 (0.241f, 0, 0.288f);
		mObsTestCollider.size = new Vector3 (1.227f, 1, 0.413f);
	}

	protected void InitRigidbody ()
	{
		this.gameObject.AddComponent<Rigidbody> ();
		// FreezeAll keeps physics from moving the pony, so position changes only through Moving.
		// The Rigidbody is what lets OnCollisionEnter receive contacts.
		this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}

	protected void InitSpeedUpEffect ()
	{
		mSpeedUpPsEffect = Common.ShowParticles ("SpeedUp", WJUtils.FindGameObjectByNameInAllChildren (this.gameObject, "Epos11"), -1);
		mSpeedUpPsEffect.Stop ();
		mTrailRenderer = mSpeedUpPsEffect.transform.GetChild (0).GetComponent<TrailRenderer> ();
		// A trail time of 0 hides the trail until Rush tweens it up.
		mTrailRenderer.time = 0;
	}

	protected void InitStage ()
	{
		mStagePer = new StagePerformer ();
		mStagePer.Add (PonyStage.Ready.ToString (), OnReadyEnter, OnReadyUpdate, OnReadyExit);
		mStagePer.Add (PonyStage.Jump.ToString (), OnJumpEnter, OnJumpUpdate, OnJumpExit);
		mStagePer.Add (PonyStage.Rush.ToString (), OnRushEnter, OnRushUpdate, OnRushExit);
		mStagePer.Add (PonyStage.Finish.ToString (), OnFinishEnter, OnFinishUpdate, OnFinishExit);
		mStagePer.Add (PonyStage.Impact_CloudObs.ToString (), OnImpact_CloudObsEnter, OnImpact_CloudObsUpdate, OnImpact_CloudObsExit);
		mStagePer.Add (PonyStage.Impact_FenceObs.ToString (), OnImpact_FenceObsEnter, OnImpact_FenceObsUpdate, OnImpact_FenceObsExit);
		mStagePer.Add (PonyStage.Impact_ParticleObs.ToString (), OnImpact_ParticleObsEnter, OnImpact_ParticleObsUpdate, OnImpact_ParticleObsExit);
		mStagePer.Add (PonyStage.Impact_Banana.ToString (), OnImpact_BananaObsEnter, OnImpact_BananaObsUpdate, OnImpact_BananaObsExit);
		mStagePer.Add (PonyStage.Ranking.ToString (), OnRankingEnter, OnRankingUpdate, OnRankingExit);
		this.SetStage (PonyStage.Ready);
	}

	protected virtual void OnReadyEnter (Stage stage)
	{
		this.PlayAnimation ("idle", WrapMode.Loop,0,0.9f);
	}

	protected virtual void OnReadyUpdate (Stage stage)
	{
	}

	protected virtual void OnReadyExit (Stage stage)
	{
		// With DefaultSpeed 2, the start speed is a random value from 1.5 to 2.5, and it settles
		// to 2 after 3 s.
		this.SetMoveSpeed (0, DefaultSpeed + UnityEngine.Random.Range (-0.5f, 0.5f));
		this.SetMoveSpeed (3, DefaultSpeed);
	}

	protected virtual void OnRushEnter (Stage stage)
	{
		// Locks the stage for its first 0.2 s, so unforced switches such as the AI's jumps wait
		// until OnRushUpdate lifts the lock.
		stage.AllowSwitchStage = false;
		this.PlayAnimation ("fly_rush", WrapMode.Loop,0.15f,0.9f);
	}

	protected virtual void OnRushUpdate (Stage stage)
	{
		if (stage.TickTime > 0.2f)
			stage.AllowSwitchStage = true;
	}

	protected virtual void OnRushExit (TORVILOR.Stage stage)
	{
	}

	protected virtual void OnJumpEnter (Stage stage)
	{
		this.PlayAnimation ("fly_jump", WrapMode.Loop,0.15f,0.9f);
		// Leaving Jump is driven by the animation-completed event, not by a timer.
		this.OnAnimationCompleted += OnPonyJumpCompleted;
	}

	protected void OnPonyJumpCompleted ()
	{
		this.SetStage (PonyStage.Rush);
		this.OnAnimationCompleted -= OnPonyJumpCompleted;
	}

	protected virtual void OnJumpUpdate (Stage stage)
	{

	}

	protected virtual void OnJumpExit (Stage stage)
	{
		this.OnAnimationCompleted -= OnPonyJumpCompleted;
	}

	protected virtual void OnImpact_CloudObsEnter (Stage stage)
	{
		// Shows the camera effect only for the selected pony. The next update forces Rush, so a
		// cloud hit lasts one tick and neither breaks a rush nor slows the pony.
		stage.AllowSwitchStage = false;
		if (this.Key == Singleton<GameManager>.Instance.SelectPonyKey)
			Common.ShowParticles ("SnowCamera", GameObject.Find ("UI Root"), 5);
	}

	protected virtual void OnImpact_CloudObsUpdate (Stage stage)
	{
		this.SetStage (PonyStage.Rush, true);
	}

	protected virtual void OnImpact_CloudObsExit (TORVILOR.Stage stage)
	{
	}

	protected virtual void OnImpact_ParticleObsEnter (Stage stage)
	{
		this.BreakRush ();
		stage.AllowSwitchStage = false;
		this.OnAnimationCompleted += OnImpact_ParticleObsOver;
		this.PlayAnimation (P008ObstacleTemplate.Tem (mTargetObsKey).PonyAni, WrapMode.Loop,0.15f,0.9f);
		// Holds 0.6x speed until the animation completes. The Over handler then restores 1x and
		// forces Rush.
		this.SetMoveSpeedByDefault (0, 0.6f);
	}

	protected void OnImpact_ParticleObsOver ()
	{
		this.OnAnimationCompleted -= OnImpact_ParticleObsOver;
		this.SetStage (PonyStage.Rush, true);
		this.SetMoveSpeedByDefault (0, 1);
	}

	protected virtual void OnImpact_ParticleObsUpdate (Stage stage)
	{
	}

	protected virtual void OnImpact_ParticleObsExit (TORVILOR.Stage stage)
	{
		this.OnAnimationCompleted -= OnImpact_ParticleObsOver;
	}

	protected virtual void OnImpact_FenceObsEnter (Stage stage)
	{
		this.BreakRush ();
		stage.AllowSwitchStage = false;
		this.OnAnimationCompleted += OnImpact_FenceObsOver;
		this.PlayAnimation (P008ObstacleTemplate.Tem (mTargetObsKey).PonyAni, WrapMode.Loop,0.15f,0.9f);
		this.SetMoveSpeedByDefault (0, 0.3f);
		// Drops to 0.3x at once and schedules a full stop after 1 s. If the animation completes
		// sooner, the 1x call in FenceObsOver cancels that stop.
		this.SetMoveSpeedByDefault (1, 0f);
	}

	protected void OnImpact_FenceObsOver ()
	{
		this.OnAnimationCompleted -= OnImpact_FenceObsOver;
		this.SetStage (PonyStage.Rush, true);
		this.SetMoveSpeedByDefault (0, 1);
	}

	protected virtual void OnImpact_FenceObsUpdate (Stage stage)
	{
	}

	protected virtual void OnImpact_FenceObsExit (TORVILOR.Stage stage)
	{
		// Each impact Exit unsubscribes its handler in case the stage is left before the animation
		// completes.
		this.OnAnimationCompleted -= OnImpact_FenceObsOver;
	}

	protected virtual void OnImpact_BananaObsEnter (Stage stage)
	{
		this.BreakRush ();
		stage.AllowSwitchStage = false;
		this.OnAnimationCompleted += OnImpact_BananaObsOver;
		this.PlayAnimation (P008ObstacleTemplate.Tem (mTargetObsKey).PonyAni, WrapMode.Loop,0.15f,0.9f);
		this.SetMoveSpeedByDefault (0, 0.6f);
	}

	protected void OnImpact_BananaObsOver ()
	{
		this.OnAnimationCompleted -= OnImpact_BananaObsOver;
		this.SetStage (PonyStage.Rush, true);
		this.SetMoveSpeedByDefault (0, 1);
	}

	protected virtual void OnImpact_BananaObsUpdate (Stage stage)
	{
	}

	protected virtual void OnImpact_BananaObsExit (TORVILOR.Stage stage)
	{
		this.OnAnimationCompleted -= OnImpact_BananaObsOver;
	}

	protected virtual void OnFinishEnter (Stage stage)
	{
		// OnFinish is raised before the stage locks itself, so subscribers run while Finish is
		// being entered.
		if (this.OnFinish != null)
			this.OnFinish (this);
		stage.AllowSwitchStage = false;
		this.SetMoveSpeedByDefault (0, 1);
		this.OnAnimationCompleted += OnLastAniCompleted;
	}

	protected void OnLastAniCompleted ()
	{
		this.PlayAnimation ("fly_rush", WrapMode.Loop,0.15f,0.9f);
		this.OnAnimationCompleted -= OnLastAniCompleted;
	}

	protected virtual void OnFinishUpdate (Stage stage)
	{
	}

	protected virtual void OnFinishExit (TORVILOR.Stage stage)
	{
		this.OnAnimationCompleted -= OnLastAniCompleted;
	}

	protected virtual void OnRankingEnter (Stage stage)
	{
		// Removing the rigidbody and the test collider ends collision handling. Zeroing both the
		// target and the current speed makes Moving stop on the next tick instead of easing down.
		GameObject.Destroy (this.rigidbody);
		GameObject.Destroy (this.mObsTestCollider);
		stage.AllowSwitchStage = false;
		this.SetMoveSpeed (0, 0);
		this.CurSpeed = 0;
	}

	protected virtual void OnRankingUpdate (Stage stage)
	{
	}

	protected virtual void OnRankingExit (Stage stage)
	{
	}

	#endregion

	#region Moving
	protected void Moving ()
	{
		// Each step adds a proportional pull toward DestSpeed plus a fixed step of deltaTime*Acc,
		// clamped so it never overshoots. For example, from 0 toward 2 with Acc 6 and a 0.02 s
		// frame: 0.24 + 0.12 = 0.36.
		if (Mathf.Abs (this.CurSpeed - DestSpeed) > 0.001f) {
			this.CurSpeed += (DestSpeed - CurSpeed) * Time.deltaTime * Acc;
			if (this.CurSpeed > DestSpeed) {
				this.CurSpeed -= Time.deltaTime * Acc;
				this.CurSpeed = Mathf.Max (DestSpeed, CurSpeed);
			} else {
				this.CurSpeed += Time.deltaTime * Acc;
				this.CurSpeed = Mathf.Min (DestSpeed, CurSpeed);
			}
		}
		// Speeds of 0.001 or less do not move the pony. Movement is always along +x in local
		// space.
		if (this.CurSpeed > 0.001f)
			this.transform.localPosition += new Vector3 (CurSpeed * Time.deltaTime, 0, 0);
	}

	protected void SetMoveSpeedByDefault (float delay, float per)
	{
		this.SetMoveSpeed (delay, per * this.DefaultSpeed);
	}

	protected void SetMoveSpeed (float delay, float speed)
	{
		// Any call first cancels the pending delayed change, so an immediate set overrides it and
		// a second delayed call replaces the cached target.
		CancelInvoke ("OnSetMoveSpeed");
		if (delay > 0.01f) {
			Invoke ("OnSetMoveSpeed", delay);
			mMoveSpeedChache = speed;
		} else
			this.DestSpeed = speed;
	}

	protected void BreakRush ()
	{
		if (this.OnBreakRush != null) {
			this.OnBreakRush (this);
		}
		this.StopRush ();
	}

	protected void OnSetMoveSpeed ()
	{
		this.DestSpeed = mMoveSpeedChache;
	}
	#endregion
	#region Public
	public void SetStage (PonyStage stage, bool isForce = false)
	{
		if (mStagePer != null) {
			if (isForce)
				mStagePer.GetCurStageInstance ().AllowSwitchStage = true;
			mStagePer.SetNextStage (stage.ToString ());
		}
	}

	public void Rush ()
	{
		// The mIsRushing guard makes repeated Rush or StopRush calls do nothing. Rush sets the
		// target to 1.25x the default speed and fades the trail in over 0.3 s.
		if (!mIsRushing) {
			mIsRushing = true;
			this.SetMoveSpeedByDefault (0, 1.25f);
			mSpeedUpPsEffect.Play ();
			mTrailRenderer.DOTime (0.3f, 0.3f);
		}
	}

	public void StopRush ()
	{
		if (mIsRushing) {
			mIsRushing = false;
			this.SetMoveSpeedByDefault (0, 1);
			mSpeedUpPsEffect.Stop ();
			mTrailRenderer.DOTime (0, 0.6f);
		}
	}
	#endregion
}
