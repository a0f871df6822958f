/*
 * Runs an archery mini-game scene. Initialization wires the UI panels, the pony, the drag
 * controller and the four random candy spawners, then flies the camera to the shooting spot.
 * Picking a bow and pressing OK moves it into place and plays a countdown. After the countdown,
 * candy and special targets spawn on timers, and the player drags to pull and releases to fire.
 * Hit events add to mPoint. When the countdown panel reports time over, every timer stops, the bow
 * drops away, the camera moves to the end view and rewards are computed from mPoint and the stored
 * record.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using DG.Tweening;

public class P007Scene: PMiniGame
{
	public GameObject Art;							//游戏主场景物件
	public GameObject UIRoot;						//UI根目录

	protected P007GameBox mP007GameBox;
	protected P007CountDownPanel mP007CountDownPanel;
	protected P007TargetPanel mP007TargetPanel;

	protected UIButton mOkBtn;						//确定按钮
	protected bool bShowedOkBtn = false;			//是否已经显示确定按钮

	protected GameObject ArrowTarget;				//击中目标
	protected GameObject PonyPos;					//PonyPos
	protected P007Pony mP007Pony;					//P007Pony物件

	protected GameObject CurrArrow;					//当前箭
	protected GameObject EmitArrowsPos;				//发射箭的位置

	protected GameObject CurrBow;					//当前弓
	protected GameObject PreBow;					//之前弓物件（缓存用）
	protected GameObject BowPos;					//出现弓的位置
	protected int mCurrBowID = 0;					//当前弓的ID
	protected DragObject mDragControl;				//弓拖动控制器
	protected Entity mBowAnim;						//弓动画组件

	protected GameObject CurrArrowTarget;			//当前目标箭靶
	protected bool bTimeOver = false;				//是否时间到了
	protected GameObject SpcTarget01;				//特殊目标01
	protected GameObject SpcTarget02;				//特殊目标02
	protected GameObject SpcTarget03;				//特殊目标03
	protected GameObject SpcStart;					//目标出现位置				
	protected List<RandomTarget> mRandomTarget = new List<RandomTarget>();		//随机目标物件列表
	protected List<GameObject> CandyEnd = new List<GameObject>();	//最后剩下的目标列表

	protected SkeletonAnimation mAnimStart;			//倒数动画

	protected int mPoint = 0;						//得分
	protected P007EvalutePopup mP007EvalutePopup;	//评价页面

	protected GameObject CamEndPos;					//相机结束位置
	protected GameObject PonyEndPos;				//小马结束位置

	public delegate void OnEventPony();
	/// <summary>
	/// Invoked once, inside the end-of-game page transition, after the camera and pony have moved
	/// to their end positions and before the reward popup is filled.
	/// </summary>
	public OnEventPony OnEventGameOver;
	#region Unity Event

	protected override void SuperAwake()
	{
		base.SuperAwake();

		Initialize();
	}
	
	protected override void SuperStart()
	{
		base.SuperStart();
	}
	
	protected override void OnFinishLoading()
	{
		base.OnFinishLoading();
	}
	protected override void SuperDestroy()
	{
		base.SuperDestroy();
	}

	#endregion

	#region Init

	/// <summary>
	/// The steps are independent lookups and subscriptions, but the camera move starts last so the
	/// target panel only appears once the camera reaches CamStartPos.
	/// </summary>
	protected void Initialize()
	{
		InitUI();
		InitEvalutePopup();
		InitPony();
		InitBowArrow();
		InitCandyPos();
		InitSpc();
		InitEndScene();

		MoveCameraToShootPos();
	}

	protected void InitUI()
	{
		#region P007GameBox

		mP007GameBox = P007GameBox.Generate();
		mP007GameBox.Show(delegate() {});
		// Selecting an item in the game box spawns the matching bow via OnBowSelected.
		mP007GameBox.OnItemSelected += new P007GameBox.EventSelected(OnBowSelected);
		#endregion

		#region P007CountDownPanel

		mP007CountDownPanel = P007CountDownPanel.Generate();
		mP007CountDownPanel.Init();
		// Time over from the countdown panel is the only shown trigger for OnGameOver.
		mP007CountDownPanel.OnTimeOver += new P007CountDownPanel.EventTimeOver(OnGameOver);
		#endregion

		#region P007TargetPanel

		mP007TargetPanel = P007TargetPanel.Generate();
		mP007TargetPanel.Init();

		#endregion

		#region OKBtn

		mOkBtn = WJUtils.FindGameObjectByNameInAllChildren(UIRoot, "OKBtn").GetComponent<UIButton>();
		mOkBtn.onClick.Add(new EventDelegate(OnClickOkBtn));
		// Hidden until the first bow is picked; OnBowSelected reveals it once.
		mOkBtn.gameObject.SetActive(false);

		#endregion

		ArrowTarget = WJUtils.FindGameObjectByNameInAllChildren(UIRoot, "ArrowTarget");
	}

	protected void InitEvalutePopup()
	{
		mP007EvalutePopup = P007EvalutePopup.Generate();
	}

	protected void InitPony()
	{
		PonyPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "PonyPos");

		mP007Pony = P007Pony.Replace(Singleton<GameManager>.Instance.SelectPonyKey, PonyPos);
		mP007Pony.P007Scene_ = this;
		mP007Pony.Init();
	}

	protected void InitBowArrow()
	{
		mDragControl = WJUtils.FindGameObjectByNameInAllChildren(Art, "ControlObj").GetComponent<DragObject>();
		mDragControl.OnTouchBegin += new DragObject.EventTouchBegin(OnDragControlTouchBegin);
		mDragControl.OnMoving += new DragObject.EventMoving(OnDragControlMoving);
		mDragControl.OnTouchEnd += new DragObject.EventTouchEnd(OnDragControlTouchEnd);
		// Re-enabled with the component disabled when the bow reaches the shooting spot, and fully
		// enabled only when the countdown animation completes.
		mDragControl.gameObject.SetActive(false);	//隐藏触摸物件，等xx秒后才显示，为了解决弓移动到开始位置点了一次确定后，又有空弓飞过来

		BowPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "BowPos");	//弓的提取位置
		EmitArrowsPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "EmitArrowsPos");
	}

	protected void InitCandyPos()
	{
		for( int i = 1; i <= 4; i++)
		{
			// Targets are found by the names RandomTarget01 to RandomTarget04, so list index i-1
			// matches name suffix i. All four share one hit handler.
			mRandomTarget.Add(WJUtils.FindGameObjectByNameInAllChildren(Art, "RandomTarget0" + i).GetComponent<RandomTarget>());
			mRandomTarget[i-1].OnArrowTrigger += new RandomTarget.Event(OnEventArrowTrigger);
		}
	}

	protected void InitSpc()
	{
		SpcStart = WJUtils.FindGameObjectByNameInAllChildren(Art, "SpcStart");
	}

	protected void InitEndScene()
	{
		CamEndPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "CamEndPos");
		PonyEndPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "PonyEndPos");
		for( int i = 1; i <= 3; i++)
		{
			WJUtils.FindGameObjectByNameInAllChildren(Art, "CandyEndScene_0" + i + "01");
		}
	}

	#endregion

	#region Bow And Arrow

	/// <summary>
	/// sender.Tag selects both the bow prefab and, through mCurrBowID, the arrow, sight bead and
	/// hit particle prefabs. A new pick destroys the previous bow before spawning the next, so only
	/// one bow exists under BowPos.
	/// </summary>
	protected void OnBowSelected(DragObject sender)
	{
		if(PreBow != null)
		{
			Destroy(PreBow);
		}

		CurrBow = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_Bow_0" + sender.Tag, BowPos, true);
		mBowAnim = CurrBow.AddComponent<Entity>();
		mBowAnim.StopAnimation();

		if( !bShowedOkBtn)
		{
			ShowBtn(mOkBtn.gameObject);
			bShowedOkBtn = true;
		}

		PreBow = CurrBow;
		mCurrBowID = sender.Tag;

		GameObject Part = WJUtils.InstantiatePrefab("Particles/Reloading/Reloading", CurrBow, true);
		// Removes the reload particle after 5 seconds.
		Part.AddComponent<WJAutoDestroy>().Delay = 5;

		Common.PlaySoundEffect("P007:025");
	}

	/// <summary>
	/// Pops a button from 0.1 to full scale over 0.25 seconds with its collider off, so it cannot
	/// be clicked until the tween completes.
	/// </summary>
	protected void ShowBtn(GameObject btn)
	{
		btn.SetActive(true);
		btn.collider.enabled = false;
		
		btn.transform.localScale = Vector3.one * 0.1f;
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseInOutBack);
		parms.OnComplete(delegate() {
			btn.collider.enabled = true;
		});
		
		HOTween.To(btn.transform, 0.25f, parms);
	}
	
	/// <summary>
	/// Reverse of ShowBtn: the collider goes off at once, and the object is deactivated only after
	/// the 0.25-second shrink to 0.01 scale.
	/// </summary>
	protected void HideBtn(GameObject btn)
	{
		btn.collider.enabled = false;
		
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one * 0.01f);
		parms.Ease(EaseType.EaseInOutBack);
		parms.OnComplete(delegate() {
			btn.SetActive(false);
		});

		HOTween.To(btn.transform, 0.25f, parms);
	}


	protected void OnClickOkBtn()
	{
		HideBtn(mOkBtn.gameObject);
		// The bow moves only after the game box has finished hiding.
		mP007GameBox.Hide(delegate () {

			MoveBowToShootPos();
		});
	}

	protected void MoveBowToShootPos()
	{
		// Stops any running tween on BowPos so the move to the fixed shooting position starts from
		// where the bow is now.
		HOTween.Kill(BowPos.transform);
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", new Vector3(0, 1.56f, 1.5f));
		parms.OnComplete(delegate() {
			InitArrow();													//初始化箭
			mDragControl.gameObject.SetActive(true);
			// The controller object is active but ignores input until OnAnimStartComplete sets
			// enabled to true after the countdown.
			mDragControl.enabled = false;
			InitAnimStart();
		});
		HOTween.To(BowPos.transform, 0.5f, parms);
	}

	protected void InitAnimStart()
	{
		mAnimStart = WJUtils.FindGameObjectByNameInAllChildren(UIRoot, "123").GetComponent<SkeletonAnimation>();
		mAnimStart.AnimationName = "animation";
		// Runs the countdown animation at 0.6 speed, so it lasts longer than its authored length.
		mAnimStart.timeScale = 0.6f;
		mAnimStart.state.Complete +=new Spine.AnimationState.CompleteDelegate(OnAnimStartComplete);
		
		Common.PlaySoundEffect("P007:024");
	}

	/// <summary>
	/// Spine completion of the countdown starts play: it shows the timer, starts spawning, unlocks
	/// dragging and creates the sight bead.
	/// </summary>
	protected void OnAnimStartComplete (Spine.AnimationState state, int trackIndex, int loopCount)
	{
		mP007CountDownPanel.Show();

		StartInitAllTarget();
		mDragControl.enabled = true;
		InitArrowTarget();
	}

	protected void StartInitAllTarget()
	{
		// The coroutine keeps spawning until StopAllCoroutines in StopInitAllTarget ends it,
		// because its loop flag never changes.
		StartCoroutine(WaitForInitAllRandomCandy(true));
		// One special target spawns at once and then one every 16 seconds. Each flies a 16-second
		// path in P007SpcAI, so usually about one is on screen at a time.
		InvokeRepeating("InitRandomSpcTarget", 0f, 16);
	}
	
	protected void InitRandomSpcTarget()
	{
		// The integer Random.Range excludes its upper bound, giving 1 to 3, so the default branch
		// is never taken.
		int RandomIndex = Random.Range(1, 4);
		switch(RandomIndex)
		{
			case 1:
				InitSpc01Target();
				break;
			case 2:
				InitSpc02Target();
				break;
			case 3:
				InitSpc03Target();
				break;
			default:
				break;
		}
	}

	protected void StopInitAllTarget()
	{
		// Also stops WaitForInitAllRandomCandy, since it is the only coroutine this class starts.
		StopAllCoroutines();
		CancelInvoke("InitRandomSpcTarget");
	}

	protected void InitArrow()
	{
		// A new arrow is only created when the bow's arrow anchor is empty. EmitArrow reparents
		// the flying arrow to Art, which empties the anchor again.
		if( GetArrowCount() == 0)
		{
			GameObject armLocationArrow = WJUtils.FindGameObjectByNameInAllChildren(CurrBow, "location_Arrow_0" + mCurrBowID);
			
			CurrArrow = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_Arrow_0" + mCurrBowID, armLocationArrow, true);
			// Starts flat in x and y, and DOTween grows it to scale 1 with an overshoot over 0.3
			// seconds.
			CurrArrow.transform.localScale = new Vector3(0, 0, 1);
			CurrArrow.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
			// P007SpcAI only reacts to collisions with an object named exactly Arrow, so this name
			// must stay.
			CurrArrow.name = "Arrow";
		}


	}

	protected void InitArrowTarget()
	{
		CurrArrowTarget = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_SightBead_0" + mCurrBowID, ArrowTarget, true);
		// The bead starts fully transparent; ShowArrowTarget fades it in on touch.
		CurrArrowTarget.renderer.material.color = new Color(1, 1, 1, 0);
	}

	/// <summary>
	/// Turns the nocked arrow into a projectile by adding a collider and an ArrowTrigger with force
	/// 600, with gravity off. It assumes the arrow prefab already carries a Rigidbody. Moving it
	/// under Art detaches it from the bow so the next InitArrow can spawn.
	/// </summary>
	protected void EmitArrow()
	{
		if( CurrArrow != null)
		{
			CurrArrow.AddComponent<BoxCollider>();
			CurrArrow.AddComponent<ArrowTrigger>().force = 600;
			CurrArrow.GetComponent<Rigidbody>().useGravity = false;
			CurrArrow.transform.parent = Art.transform;
			
			// The arrow's collision report drives mHitTimes and reloads the next arrow.
			CurrArrow.GetComponent<ArrowTrigger>().OnEventArrow += new ArrowTrigger.Event(OnEventArrowCollider);

			Common.PlaySoundEffect("P007:002");
		}
	}

	/// <summary>
	/// Counts the children of the current bow's arrow anchor: 1 while an arrow is nocked and 0
	/// after it is fired.
	/// </summary>
	protected int GetArrowCount()
	{
		GameObject armLocationArrow = WJUtils.FindGameObjectByNameInAllChildren(CurrBow, "location_Arrow_0" + mCurrBowID);
		return armLocationArrow.transform.childCount;
	}

		
	#endregion


	#region Arrow Target

	/// <summary>
	/// Runs once per drag. bPullBow blocks repeats, and CalPullBowTime is scheduled 0.3 seconds
	/// later to mark the pull as long enough to shoot. The previous invoke is cancelled first so
	/// only one timer is pending.
	/// </summary>
	protected void PullBow()
	{	
		if(!bPullBow)
		{
			bPullSuccessed = false;
			mBowAnim.AnimationSpeed = 1;
			mBowAnim.PlayAnimation("Pull", WrapMode.Once, 0.1f, 0.9f);
			bPullBow = true;
			CancelInvoke("CalPullBowTime");
			Invoke("CalPullBowTime", 0.3f);

			// Prevents the pull sound from stacking while it is already playing.
			if (!Common.IsPlaySoundEffect("P007:001"))
			{
				Common.PlaySoundEffect("P007:001");
			}
		}
	}
	
	/// <summary>
	/// bPullBow marks a pull in progress for the current touch. bPullSuccessed becomes true once
	/// the pull has lasted 0.3 seconds. Both are cleared on touch end.
	/// </summary>
	private bool bPullBow = false;
	private bool bPullSuccessed = false;


	protected void TurnBowToTouchPos()
	{
		RaycastHit hit;
		// Aims the bow at the world point under the touch. hit.point is scaled by 1.5 before the
		// bow position is subtracted, so the look direction is pushed further along from the world
		// origin.
		if (Physics.Raycast(Camera.main.ScreenPointToRay(UICamera.currentTouch.pos), out hit))
		{
			Quaternion lookRotation = Quaternion.LookRotation(hit.point * 1.5f - CurrBow.transform.position);
			HOTween.Kill(CurrBow.transform);
			HOTween.To(CurrBow.transform, 0.2f, "rotation", lookRotation);
		}

		// The sight follows the touch 30 pixels higher on screen, placed through the UI camera
		// rather than the main camera.
		ArrowTarget.transform.position = UICamera.mainCamera.ScreenToWorldPoint(
			UICamera.currentTouch.pos + new Vector2(0, 30));
	}


	/// <summary>
	/// Grows the sight root to scale 20 and fades the bead to opaque over one second. Tweens
	/// already running on both are killed first so show and hide never fight.
	/// </summary>
	protected void ShowArrowTarget()
	{
		HOTween.Kill(ArrowTarget.transform);
		HOTween.To(ArrowTarget.transform, 1f, "localScale", Vector3.one * 20f);
		
		HOTween.Kill(CurrArrowTarget.renderer.material);
		HOTween.To(CurrArrowTarget.transform.renderer.material, 1f, "color", new Color(1, 1, 1, 1));
	}


	/// <summary>
	/// Expands the sight to scale 50 while fading the bead out in 0.3 seconds.
	/// </summary>
	protected void HideArrowTarget()
	{
		HOTween.Kill(ArrowTarget.transform);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one * 50f);
		HOTween.To(ArrowTarget.transform, 0.3f, parms);

		HOTween.Kill(CurrArrowTarget.renderer.material);
		HOTween.To(CurrArrowTarget.transform.renderer.material, 0.3f, "color", new Color(1, 1, 1, 0));
	}

		
	#endregion

	#region Drag Event

	protected bool OnDragControlTouchBegin( DragObject sender)
	{
		// Touches do nothing while CurrArrow is null, which is the case from a shot until the
		// arrow's collision reloads the bow.
		if( CurrArrow)
		{
			PullBow();
			TurnBowToTouchPos();
			ShowArrowTarget();
		}

		return false;
	}

	protected bool OnDragControlMoving( DragObject sender, Vector2 delta)
	{
		if( CurrArrow)
		{
			// bPullBow can only be false here when the touch began without an arrow and one was
			// reloaded mid-drag, so the sight is shown now instead of at touch begin.
			if(!bPullBow)
			{
				ShowArrowTarget();
			}
			PullBow();
			TurnBowToTouchPos();
		}
		return false;
	}

	protected void CalPullBowTime()
	{
		bPullSuccessed = true;
	}


	/// <summary>
	/// Release always hides the sight and swings the bow back to zero rotation. A pull held for at
	/// least 0.3 seconds plays Shoot and fires. A shorter one sets the animation speed to -1 so the
	/// pull plays backwards and the arrow stays nocked.
	/// </summary>
	protected bool OnDragControlTouchEnd( DragObject sender)
	{

		HideArrowTarget();
		HOTween.Kill(CurrBow.transform);
		HOTween.To(CurrBow.transform, 0.3f, "localRotation", Vector3.zero);

		if ( CurrArrow)
		{
			if(bPullSuccessed)
			{
				mBowAnim.AnimationSpeed = 1;
			mBowAnim.PlayAnimation("Shoot", WrapMode.Once, 0.0f, 0.9f);
				EmitArrow();
				CurrArrow = null;
			}
			else
			{
				mBowAnim.AnimationSpeed = -1;
			}
		}
		bPullSuccessed = false;
		bPullBow = false;
		return false;
	}


	/// <summary>
	/// A wall hit resets the streak, and any other collision adds one. Either way a new arrow is
	/// nocked.
	/// </summary>
	protected void OnEventArrowCollider(bool hitWall)
	{
		if(hitWall)
		mHitTimes = 0;
		else
		mHitTimes ++;
		InitArrow();

	}
		
	#endregion

	#region Candy Target

	protected IEnumerator WaitForInitAllRandomCandy( bool bInit)
	{
		while( bInit)
		{
			InitAllRandomCandy();
			// The integer range gives 100 to 149, so the pause between spawns is 1.00 to 1.49
			// seconds.
			float time = Random.Range(100, 150) / 100f;
			yield return new WaitForSeconds(time); 
		}
	}

	/// <summary>
	/// Picks one of the four spawners uniformly, since Random.Range(1, 5) returns 1 to 4, and asks
	/// it for one candy.
	/// </summary>
	protected void InitAllRandomCandy()
	{
		int RandomIndex = Random.Range(1, 5);
		switch(RandomIndex)
		{
			case 1:
				mRandomTarget[0].InitRandomCandy();
				break;
			case 2:
				mRandomTarget[1].InitRandomCandy();
				break;
			case 3:
				mRandomTarget[2].InitRandomCandy();
				break;
			case 4:
				mRandomTarget[3].InitRandomCandy();
			break;
			default:
				break;
		}
	}

	
	protected void InitSpc01Target()
	{
		GameObject SpcCandy = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_SpcTarget_01", SpcStart, true);
		P007SpcAI spcAI = SpcCandy.AddComponent<P007SpcAI>();
		SpcCandy.transform.localScale = Vector3.one;
		SpcCandy.name = "PR_SpcTarget_01";
		// Layer 2 is Unity's built-in Ignore Raycast layer, so the aiming raycast in
		// TurnBowToTouchPos passes through special targets.
		SpcCandy.layer = 2;
		// Set right after AddComponent and before the component's Start runs, so ShowSpc already
		// sees the correct id.
		spcAI.SpcID = 1;
		spcAI.OnEventArrowTrigger += new P007SpcAI.Event(OnEventArrowSpcTrigger);
	}
	protected void InitSpc02Target()
	{
		GameObject SpcCandy = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_SpcTarget_02", SpcStart, true);
		P007SpcAI spcAI = SpcCandy.AddComponent<P007SpcAI>();
		SpcCandy.transform.localScale = Vector3.one;
		SpcCandy.name = "PR_SpcTarget_02";
		SpcCandy.layer = 2;
		spcAI.SpcID = 2;
		spcAI.OnEventArrowTrigger += new P007SpcAI.Event(OnEventArrowSpcTrigger);
	}
	protected void InitSpc03Target()
	{
		try
		{
			GameObject SpcCandy = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_SpcTarget_03", SpcStart, true);
			P007SpcAI spcAI = SpcCandy.AddComponent<P007SpcAI>();
			SpcCandy.transform.localScale = Vector3.one;
			SpcCandy.name = "PR_SpcTarget_03";
			SpcCandy.layer = 2;
			spcAI.SpcID = 3;
			spcAI.OnEventArrowTrigger += new P007SpcAI.Event(OnEventArrowSpcTrigger);
			SpcCandy.transform.localScale = Vector3.one;
		}
		catch
		{
			Debug.LogError("PR_SpcTarget_03不存在!!");
		}
	}
	
	/// <summary>
	/// Counts consecutive non-wall arrow collisions. A hit handler seeing 3 or more plays the
	/// streak sound and resets the count to 0.
	/// </summary>
	protected int mHitTimes = 0;
	private int mCandyIndex = 0;

	#endregion

	#region Castle Event

	/// <summary>
	/// Shared by the four random spawners and by the type-4 candies from the special burst. The
	/// candy id sets the score: 1 gives 10, 2 gives 20, 3 gives 30 and 4 gives 50. Any other id
	/// scores nothing but still plays sounds and the hit particle.
	/// </summary>
	protected void OnEventArrowTrigger(int candyID, GameObject candy)
	{
		Common.PlaySoundEffect("P007:003");
		if(mHitTimes >= 3)
		{
			mHitTimes = 0;
			Common.PlaySoundEffect("P007:016");
		}
		else
		{
			Common.PlaySoundEffect("P007:014");
		}

		switch(candyID)
		{
			case 1:
				mP007TargetPanel.PlusCount(10, Color.green);
				mPoint += 10;
				break;
			case 2:
				mP007TargetPanel.PlusCount(20, Color.green);
				mPoint += 20;
				break;
			case 3:
				mP007TargetPanel.PlusCount(30, Color.green);
				mPoint += 30;
				break;
			case 4:
				mP007TargetPanel.PlusCount(50, Color.green);
				mPoint += 50;
				break;
			default:
				break;
		}
		// The hit particle matches the current bow, lifted 0.2 up from the candy.
		GameObject Part = WJUtils.InstantiatePrefab("Particles/Hit/Hit_0" + mCurrBowID, candy, true);
		Part.transform.localPosition += new Vector3(0, 0.2f, 0);
	}

	/// <summary>
	/// Special target 1 sends a time reward to the clock, 2 is worth 150 points, and 3 starts the
	/// candy burst. All three share the streak sound logic used for normal candy.
	/// </summary>
	protected void OnEventArrowSpcTrigger(int spcID, GameObject spc)
	{
		Common.PlaySoundEffect("P007:004");
		if(mHitTimes >= 3)
		{
			mHitTimes = 0;
			Common.PlaySoundEffect("P007:016");
		}
		else
		{
			Common.PlaySoundEffect("P007:014");
		}

		GameObject Part = null;
		switch(spcID)
		{
		case 1:
			Part = WJUtils.InstantiatePrefab("Particles/TimeAward/TimeAward", spc, true);
			Part.AddComponent<WJAutoDestroy>().Delay = 3;
			RewardsGetEffect.Show(5, spc, WJUtils.FindGameObjectByName(mP007CountDownPanel.gameObject, "clock").transform.position, 
			                      delegate(int COUNT)	//回调用匿名函数
			                      {
									// The reward flies to the clock before this callback runs, so
									// the 5 seconds are only added while time remains.
									if(mP007CountDownPanel.Duration > 0)
									{
			                      	mP007CountDownPanel.Duration += 5;
									}
			                      }, 
			                      RewardsGetEffect.RewardsType.Time);
			break;
		case 2:
			mP007TargetPanel.PlusCount(150, Color.green);
			mPoint += 150;
			Part = WJUtils.InstantiatePrefab("Particles/SpcAward/SpcAward", spc, true);
			Part.AddComponent<WJAutoDestroy>().Delay = 3;
			break;
		case 3:
			// The burst stops the normal spawner and the special target timer, fires InitCandy04
			// every 2 seconds from 1 second on, then WaitForInitAllCandy at 6 seconds cancels it
			// and resumes normal candy and special targets. That gives about three InitCandy04
			// calls, at 1, 3 and 5 seconds.
			StopInitAllTarget();
			InitSpc03Candy();
			InvokeRepeating("InitCandy04", 1f, 2f);
			Invoke("WaitForInitAllCandy", 6f);

			Common.ShowParticles("MagicAward", GameObject.Find("Art"), 3f).transform.position = spc.transform.position + Vector3.up * 0.3f;
			break;
		default:
			break;
		}
	}

	protected void WaitForInitAllCandy()
	{
		// Ends the burst spawner and restarts normal candy and the 16-second special timer from
		// zero.
		CancelInvoke("InitCandy04");
		StartInitAllTarget();
	}

	/// <summary>
	/// Same uniform one-of-four choice as InitAllRandomCandy, but each spawner creates its type-04
	/// candy instead.
	/// </summary>
	protected void InitCandy04()
	{
		int RandomIndex = Random.Range(1, 5);
		switch(RandomIndex)
		{
		case 1:
			mRandomTarget[0].InitRandomCandy04();
			break;
		case 2:
			mRandomTarget[1].InitRandomCandy04();
			break;
		case 3:
			mRandomTarget[2].InitRandomCandy04();
			break;
		case 4:
			mRandomTarget[3].InitRandomCandy04();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Turns every candy currently held by each of the four spawners into a 50-point type-4 candy.
	/// </summary>
	protected void InitSpc03Candy()
	{
		ShowSpcTarget03(0);
		ShowSpcTarget03(1);
		ShowSpcTarget03(2);
		ShowSpcTarget03(3);
	}

	protected void ShowSpcTarget03(int index)
	{
		GameObject spc03CandyTarget = WJUtils.FindGameObjectByNameInAllChildren(Art, "Spc03CandyTarget");
		
		// GetCandy refreshes the spawner's candy list before it is read; an empty list leaves
		// nothing to replace.
		mRandomTarget[index].GetCandy();
		if(mRandomTarget[index].candy.Count == 0)
		{
			return;
		}

		for(int i = 0; i < mRandomTarget[index].candy.Count; i++)
		{
			GameObject SpcCandy = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_CandyTarget_04", spc03CandyTarget, true);
			P007CandySpc03AI candySpc03AI = SpcCandy.AddComponent<P007CandySpc03AI>();
			SpcCandy.transform.localScale = Vector3.one * 0.1f;
			SpcCandy.name = "PR_CandyTarget_04_";
			SpcCandy.layer = 2;
			candySpc03AI.CurrCandyID = 4;
			// These replacements report id 4 through the normal candy handler, so each is worth 50
			// points.
			candySpc03AI.OnEventArrowTrigger += new P007CandySpc03AI.Event(OnEventArrowTrigger);


			// A destroyed entry tests false. Only live candies have their position copied and are
			// shrunk away, while the replacement is still created.
			if( mRandomTarget[index].candy[i])
			{
				SpcCandy.transform.position = mRandomTarget[index].candy[i].transform.position;
				HideCandy(mRandomTarget[index].candy[i]);
			}
		}
	}
	
	/// <summary>
	/// Stops any tween on the candy, shrinks it to 0.1 over 0.5 seconds and then destroys it.
	/// </summary>
	public void HideCandy(GameObject canndy)
	{
		Common.PlaySoundEffect("P007:007");
		HOTween.Kill(canndy.transform);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one * 0.1f);
		parms.Ease(EaseType.EaseInOutBack);
		parms.OnComplete(delegate() {
			Destroy(canndy);
		});
		HOTween.To(canndy.transform, 0.5f, parms);
	}


	#endregion

	#region EndGame

	protected void OnGameOver()
	{
		bTimeOver = true;
		StopInitAllTarget();
		// The burst timers are separate Invokes that StopInitAllTarget does not cancel, so they
		// are stopped here, or candy would keep spawning after time over.
		CancelInvoke("InitCandy04");
		CancelInvoke("WaitForInitAllCandy");
		HideArrowTarget();
		HideBow();
	}

	/// <summary>
	/// Disabling the drag object ends input at once. The bow drops one unit over one second, then
	/// the panels hide and the page transition moves the camera and pony to their end marks before
	/// rewards are shown.
	/// </summary>
	protected void HideBow()
	{
		mDragControl.gameObject.SetActive(false);
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", BowPos.transform.localPosition + new Vector3(0, -1, 0));
		parms.Ease(EaseType.EaseInOutBack);
		parms.OnComplete(delegate() {
			mP007CountDownPanel.Hide();
			mP007TargetPanel.Hide();
			
			SwitchPage.Show( delegate() {
				
				Camera.main.transform.position = CamEndPos.transform.position;
				Camera.main.transform.localEulerAngles = CamEndPos.transform.localEulerAngles;
				Camera.main.fieldOfView = 25f;
				
				
				mP007Pony.transform.position = PonyEndPos.transform.position;
				mP007Pony.transform.localEulerAngles = PonyEndPos.transform.localEulerAngles;
				
				if (OnEventGameOver != null)
				{
					OnEventGameOver();
				}
				
				ShowGameReward();
			}, 1f, 0);
		});
		
		HOTween.To(BowPos.transform, 1f, parms);
	}

	/// <summary>
	/// Coins are mPoint / 60 plus a bonus, using integer division. For example, 1200 gives 20 + 8 =
	/// 28 coins and 12 love, 1000 gives 16 + 8 = 24 and 8 love, and 600 gives 10 + 5 = 15 and 6
	/// love. Exactly 1200 takes the first branch.
	/// </summary>
	protected void ShowGameReward()
	{
		int coinCount = 0;
		int loveReward = 0;
		if(mPoint >= 1200)
		{
			coinCount = mPoint / 60 + 8;
			loveReward = 12;
		}
		else if(mPoint <= 1200 && mPoint > 900)
		{
			coinCount = mPoint / 60 + 8;
			loveReward = 8;
		}
		else
		{
			coinCount = mPoint / 60 + 5;
			loveReward = 6;
		}

		mP007EvalutePopup.mCoinLable.text = coinCount.ToString();
		mP007EvalutePopup.ShowRewardCup(mPoint);
		
		bool IsNewRecord = false;
		mP007CountDownPanel.Hide();
		
		mP007EvalutePopup.DonePoint = mPoint;
		// The stored best is keyed by this page's number plus the _Record suffix, and defaults to
		// 0 when absent.
		mP007EvalutePopup.RecordPoint = (int)Singleton<UserData>.Instance.GetValue(GetPageNum() + "_Record", 0);
		// The record is only saved on a strict improvement, so a tie keeps the stored value. The
		// popup keeps the value read before this save for its new-record badge.
		IsNewRecord = mP007EvalutePopup.DonePoint > mP007EvalutePopup.RecordPoint;

		if(IsNewRecord)
		{
			Singleton<UserData>.Instance.SetValue(GetPageNum() + "_Record", mP007EvalutePopup.DonePoint);
		}

		// The best-score label shows the higher of the old record and this round, whether or not
		// it was saved.
		mP007EvalutePopup.mBestPoint.text = Mathf.Max(mP007EvalutePopup.RecordPoint, mP007EvalutePopup.DonePoint).ToString();
		
		CompleteGame(6, loveReward, coinCount, false);
	}
	
	#endregion


	/// <summary>
	/// The camera flies linearly to CamStartPos over 1.5 seconds, and the score panel appears on
	/// arrival.
	/// </summary>
	protected void MoveCameraToShootPos()
	{
		GameObject CamStartPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "CamStartPos");
		TweenParms parms = new TweenParms();
		parms.Prop("position", CamStartPos.transform.position);
		parms.Prop("rotation", CamStartPos.transform.rotation);
		parms.Ease(EaseType.Linear);
		parms.OnComplete(delegate() {
			mP007TargetPanel.Show();
		});
		HOTween.To(Camera.main.transform, 1.5f, parms);
	}

	/// <summary>
	/// Also used to build the key for the stored best score.
	/// </summary>
	protected override PageNumber GetPageNum()
	{
		return PageNumber.P007;
	}

	protected override void OnNotityStoreClose()
	{
		
	}
}
