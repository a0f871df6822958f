/*
 * Runs a mini-game in which touching one of two props picks a task: a music task, where the pony
 * flies to a crystal that demonstrates key sequences the player must repeat, or a magic task,
 * where a guide line is auto-drawn along a Bezier path and the player traces it with a brush.
 * Setup happens in SuperAwake and OnFinishLoading; from then on control moves through callbacks:
 * touch handlers, the pony's OnArrived event, HOTween OnComplete chains and name-started
 * coroutines. The string mCurrentTask is the shared state that decides what each pony arrival or
 * animation-finish event does next. Both tasks end by setting "ReturnStartPos", and the pony's
 * arrival there calls CompleteGame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;

/// <summary>
/// Extends PMiniGame and hooks into its lifecycle overrides (SuperAwake, SuperStart,
/// OnFinishLoading, SuperDestroy) and its snapshot notifications.
/// </summary>
public class P005Scene : PMiniGame 
{
	protected P005Pony mPony;
	/// <summary>
	/// Tagged MainCamera outside drawing; its tag is swapped with mPaintCamera's while the brush is
	/// in use, so Camera.main follows whichever one is active.
	/// </summary>
	protected Camera mSceneCamera;
	protected Camera mPaintCamera;
	/// <summary>
	/// The "BackCamera" child of the scene camera; every P005Line is created against it.
	/// </summary>
	protected Camera mLineCamera;
	
	/// <summary>
	/// These three transforms are only read as targets: MoveCamera tweens the scene camera to their
	/// position and rotation.
	/// </summary>
	protected Transform mCameraMusicTrans;
	protected Transform mCameraMagicTrans;
	protected Transform mCameraOriginTrans;
	
	protected GameObject mPaintBrush;
	protected GameObject mPaintBrushTip;
	/// <summary>
	/// Display lines are the guide lines that OnAutoPaint draws by itself; draw lines follow the
	/// player's brush. The "2" variants serve the second segment of a two-part path.
	/// </summary>
	protected P005Line mDisplayLine;
	protected P005Line mDisplayLine2;
	protected P005Line mDrawLine;
	protected P005Line mDrawLine2;
	/// <summary>
	/// Point to the line pair of the segment in progress; the tween callbacks update whatever these
	/// point to at the time they run.
	/// </summary>
	protected P005Line mCurrentDrawLine;
	protected P005Line mCurrentDisplayLine;
	protected string mDrawLineMatName = "MagicDraw02";
	protected string mDisplayLineMatName = "MagicDisplay02";
	/// <summary>
	/// Points of the path being auto-drawn, filled from GetBeizerCurvePoints; mBezierIndex is the
	/// next point OnAutoPaint tweens toward, starting at 1 because the brush is placed on point 0.
	/// </summary>
	protected Vector3[] mBeizerPoints;
	protected int mBezierIndex;
	protected Transform mPathParent;
	protected BezierCurve mBezierPath;
	protected BezierCurve mBezierPath2;
	/// <summary>
	/// The path the player's brush positions are checked against in OnPaintBrushMoving.
	/// </summary>
	protected BezierCurve mCurrentPath;
	/// <summary>
	/// Although public, InitMagicPath overwrites this on every magic round: 1 for magic index 3,
	/// otherwise 2.
	/// </summary>
	public int mLineSegmentMaxNum = 2;
	/// <summary>
	/// Counts finished segments of the current drawing; it is reset to 0 when the pony arrives for
	/// task "02".
	/// </summary>
	protected int mLineSegmentCount;
	/// <summary>
	/// Finished drawings. It is compared with mRequiredDrawNum, and being above zero selects a
	/// different shelf child in PlayMagicEffect and OnPonyArriveAtTaskPosition.
	/// </summary>
	protected int mDrawNum;
	/// <summary>
	/// Gates OnPaintBrushMoving; it is cleared while the brush tweens onto a curve point and after
	/// a drawing ends.
	/// </summary>
	protected bool mCanPaint;
	protected float mLastDistance;
	protected float mFullDistance;
	
	protected int mRequiredDrawNum = 2;
	
	protected GameObject mPerformCrystal;
	protected GameObject mPerformMagic;
	/// <summary>
	/// Both lists hold one entry per crystal key "1".."7", in order, so key number minus one is the
	/// index.
	/// </summary>
	protected List<Material> mPerformCrystalMat = new List<Material>();
	protected List<UILabel> mPerformCrystalLabel = new List<UILabel>();
	/// <summary>
	/// Parallel arrays filled by GetPerformKey for the current phrase: the key to touch and the
	/// audio track to play for it.
	/// </summary>
	protected string[] mPerformKey;
	protected string[] mPerformAudio;
	/// <summary>
	/// Seconds a demonstrated key stays lit, then the pause before the next key. Each miss adds 0.2
	/// to mDuration, capped at 2; finishing a phrase restores both values from the *Origin copies.
	/// </summary>
	public float mDuration = 1f;
	public float mIntarval = 1f;
	/// <summary>
	/// Position in mPerformKey of the key the player must touch next; Preperform resets it to 0.
	/// </summary>
	protected int mPerformRecordIndex;
	protected int mPerformRightCount;
	
	protected bool mIsPerforming;
	/// <summary>
	/// Values used: "None", "01", "02", "To02", "ToEnd", "ReturnStartPos".
	/// </summary>
	protected string mCurrentTask = "None";
	/// <summary>
	/// mPerformedNum indexes mMusicInfo; the music task ends when it reaches mRequirePerformNum.
	/// </summary>
	protected int mPerformedNum;
	protected int mRequirePerformNum;
	protected Transform mItemContainer;
	/// <summary>
	/// One chosen template text split on '-', one phrase per element; each phrase is
	/// comma-separated "key:track" pairs.
	/// </summary>
	protected string[] mMusicInfo;
	protected int mMusicIndex;
	
	/// <summary>
	/// Parallel to mAdvItemScales: the same random index picks a prop and the scale it grows to.
	/// </summary>
	protected string[] mAdvItemNames = new string[]{"PR_AdvItem_03", "PR_Icicle_02", "PR_Potion_01", "PR_CandyTarget_03"};
	protected float[] mAdvItemScales = new float[]{3f, 0.51f, 4.8f, 0.9f};
	
	protected GameObject mAniEventController;
	/// <summary>
	/// Both flags are passed into GetClosetPointOnCurve; mIsCrossComplete is passed by ref, so the
	/// curve can change it too.
	/// </summary>
	protected bool mIsCrossComplete;
	protected bool mIsPointComplete;
	
	/// <summary>
	/// Set when a story animation starts; OnLongAnimationFinish only acts while it is true and
	/// clears it, so one story yields one transition.
	/// </summary>
	protected bool mLongAnimationValid;
	/// <summary>
	/// Ranges over 1..3 and never repeats the previous value; it starts at 0, so the first pick is
	/// unrestricted.
	/// </summary>
	protected int mMagicIndex;
	protected GameObject mMagicEffect;
	protected GameObject mMagicEffectParent;
	public float mLineWidth = 30;
	
	protected GameObject mTalkContainer;
	protected UILabel mTalkText;
	/// <summary>
	/// Becomes true only when a show tween completes, so OnCrystalKeyTouchBegin hides the tip only
	/// after it has fully opened.
	/// </summary>
	protected bool mTalkIsOpened;
	protected string mTipWait = string.Empty;
	protected string mTipPlay = string.Empty;
	/// <summary>
	/// The first key hint waits 3 seconds after a demonstration; later ones wait 8.
	/// </summary>
	protected bool mIsFirstTouch = true;
	
	protected GameObject mCrystalTouchEffect;
	protected GameObject mCameraMask;
	/// <summary>
	/// The story node ("Node_02".."Node_04") chosen in MoveToTask; its ItemController,
	/// PonyController and CameraController children drive the story animation.
	/// </summary>
	protected GameObject mCurrentNode;
	protected GameObject mMagicItem;
	protected GameObject mMagicItem2;
	protected GameObject mItemController;
	protected GameObject mItemController2;
	protected GameObject mPonyController;
	protected GameObject mCameraController;
	
	protected ParticleSystem mPaintSlashTip;
	/// <summary>
	/// Two hints placed over the props at start; both are destroyed on the first prop touch.
	/// </summary>
	protected GameObject[] mTouchHints;
	protected ParticleSystem mCrystalKeyTouchHint;
	protected GameObject mNextTouchCrystalKey;
	/// <summary>
	/// Time of the last key press; OnCrystalKeyTouchEnd uses it to keep a key lit for at least 0.4
	/// seconds.
	/// </summary>
	protected float mLastTouchTime;
	protected GameObject mVertexEffectParent;
	
	// 用于保存下面所有的连线点
	protected List<GameObject> mLinePointPs= new List<GameObject>();
	
	protected bool mIsAutoPerform;
	/// <summary>
	/// Set when a phrase is about to be demonstrated; Preperform plays one extra sound after the
	/// demonstration and clears it.
	/// </summary>
	protected bool mIsNewMusic;
	protected float mDurationOrigin;
	protected float mIntervalOrigin;
	/// <summary>
	/// The last story node number; starting at -1 lets the first choice be any of 2..4.
	/// </summary>
	protected int mLastIndex = -1;
	
	/// <summary>
	/// Chooses which cast sound plays on arrival at the magic shelf: one the first time, another
	/// afterwards.
	/// </summary>
	protected bool mIsFirstMagic = true;
	
	/// <summary>
	/// Initialize must run first, because it finds the objects that InitItems, InitCrystalKey and
	/// the later steps use.
	/// </summary>
	protected override void SuperAwake()
	{
		base.SuperAwake();
	
		Initialize();
		InitItems();
		InitCrystalKey();
		InitPony();
		
		// The inspector values of duration and interval are kept so that the slowdown applied by
		// misses can be undone after each phrase.
		mDurationOrigin = mDuration;
		mIntervalOrigin = mIntarval;
	}
	
	/// <summary>
	/// The story-animation events are on the AniEventReceiver type itself, so they outlive this
	/// scene; SuperDestroy removes the same two handlers.
	/// </summary>
	protected override void SuperStart()
	{
		base.SuperStart();
		
		GameObject gbPhotoBtn = WJUtils.FindGameObjectByName( mGameMenu,"Photo" ) ;
		gbPhotoBtn.SetActive(false) ;
		
		AniEventReceiver.OnFinish += OnLongAnimationFinish;
		AniEventReceiver.OnAction += OnAniAction;
	}
	
	protected override void OnFinishLoading()
	{
		base.OnFinishLoading();
		
		StartGame();
	}
	
	protected override void SuperDestroy()
	{
		base.SuperDestroy();
		
		AniEventReceiver.OnFinish -= OnLongAnimationFinish;
		AniEventReceiver.OnAction -= OnAniAction;
		
		// OnClickGoback also calls this, so it runs whether the scene is left by destruction or
		// through the back button.
		SimpleDrawLine.Clear();
	}
	
	protected override void OnClickGoback()
	{
		base.OnClickGoback();
		SimpleDrawLine.Clear();
	}
	
	#region Initialize function
	
	/// <summary>
	/// Finds every scene object by name under "Art" and "UI Root" and wires the paint brush drag.
	/// It also picks the music entry for this session.
	/// </summary>
	protected void Initialize()
	{
		GameObject objArt = GameObject.Find("Art");
		mSceneCamera = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Camera").GetComponent<Camera>();
		mLineCamera = WJUtils.FindGameObjectByNameInAllChildren(mSceneCamera.gameObject, "BackCamera").GetComponent<Camera>();
		mLineCamera.gameObject.AddComponent<P005LineCamera>();
		mPaintCamera = WJUtils.FindGameObjectByNameInAllChildren(objArt, "PaintCamera").GetComponent<Camera>();
		
		mCameraMusicTrans = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Camera_01").transform;
		mCameraMagicTrans = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Camera_02").transform;
		mCameraOriginTrans = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Camera_00").transform;
		mCameraMask = WJUtils.FindGameObjectByNameInAllChildren(mSceneCamera.gameObject, "CameraMask");
		// The mask starts fully transparent; ShowPaintMask later tweens its color.
		mCameraMask.renderer.material.color = new Color(1f, 1f, 1f, 0f);
		
		mPaintBrush = WJUtils.FindGameObjectByNameInAllChildren(objArt, "PaintBrush");
		mPathParent = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Drawingboard").transform;
		DragObject obj = mPaintBrush.AddComponent<DragObject>();
		obj.NoTouchEffect = true;
		obj.OnTouchBegin += OnPaintBrushTouchBegin;
		obj.OnMoving += OnPaintBrushMoving;
		obj.OnTouchEnd += OnPaintBrushTouchEnd;
		// The brush stays untouchable until OnAutoPaint finishes drawing the guide line.
		mPaintBrush.collider.enabled = false;
		
		mDisplayLine = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Display").GetComponent<P005Line>();
		mDisplayLine2 = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Display2").GetComponent<P005Line>();
		mDrawLine = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Draw").GetComponent<P005Line>();
		mDrawLine2 = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Draw2").GetComponent<P005Line>();
		mPaintCamera.gameObject.SetActive(false);
		
		mItemContainer = WJUtils.FindGameObjectByNameInAllChildren(objArt, "ItemContainer").transform;
		mPerformCrystal = WJUtils.FindGameObjectByNameInAllChildren(objArt, "PR_MusicCrystal");
		mPerformMagic = WJUtils.FindGameObjectByNameInAllChildren(objArt, "PR_Shelf");
		mCrystalTouchEffect = WJUtils.FindGameObjectByNameInAllChildren(mItemContainer.gameObject, "MusicCrystalTouch");
		mMagicEffectParent = WJUtils.FindGameObjectByNameInAllChildren(objArt, "FazhenNode");
		mAniEventController = WJUtils.FindGameObjectByNameInAllChildren(objArt, "AniEventController");
		
		objArt = GameObject.Find("UI Root");
		mVertexEffectParent = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Screen_Center");
		mPaintBrushTip = WJUtils.FindGameObjectByNameInAllChildren(objArt, "MagicPaint");
		mPaintSlashTip = WJUtils.FindGameObjectByNameInAllChildren(objArt, "Slash_tip").particleSystem;
		mPaintSlashTip.Stop();
		mTalkContainer = WJUtils.FindGameObjectByNameInAllChildren(objArt, "MusicPlayTip");
		// Parks the tip off-screen at the same y of -300 that ShowTalkTip uses for hidden.
		mTalkContainer.transform.localPosition = Vector3.down * 300f;
		
		// Random.Range with ints excludes the upper bound, so this is one of 1013, 1014 or 1015.
		// The value is used both as a template key here and as a sound name when the music
		// finishes.
		mMusicIndex = 1013 + Random.Range(0, 3);
		// For example, a text "1:1,3:3-5:5" would give two phrases, so mRequirePerformNum would be
		// 2.
		mMusicInfo = StringsTemplate.Tem(new object[]{mMusicIndex.ToString()}).text.Split( '-' );
		mRequirePerformNum = mMusicInfo.Length;
		mPerformedNum = 0;
	}
	
	/// <summary>
	/// The names "01" and "02" are the task keys that OnItemTouchBegin passes to MoveToTask.
	/// </summary>
	protected void InitItems()
	{
		mPerformCrystal.name = "01";
		DragObject obj = mPerformCrystal.GetComponent<DragObject>();
		obj.NoTouchEffect = true;
		obj.OnTouchBegin += OnItemTouchBegin;
		
		mPerformMagic.name = "02";
		obj = mPerformMagic.GetComponent<DragObject>();
		obj.NoTouchEffect = true;
		obj.OnTouchBegin += OnItemTouchBegin;
	}
	
	/// <summary>
	/// Adds a touch handler to each key child "1".."7" of the crystal, with its collider off until
	/// a demonstration ends. Reading renderer.material gives each key its own material instance, so
	/// lighting one key does not tint the others. The labels "01".."07" under "MusicTip" start
	/// empty.
	/// </summary>
	protected void InitCrystalKey()
	{
		Transform trans = mPerformCrystal.transform;
		GameObject crystalLabelContainer = GameObject.Find("MusicTip");
		DragObject obj;
		for(int i = 1; i <= 7; i++)
		{
			obj = trans.FindChild(i.ToString()).gameObject.AddComponent<DragObject>();
			obj.CanDragMove = false;
			obj.NoTouchEffect = true;
			obj.collider.enabled = false;
			obj.OnTouchBegin += OnCrystalKeyTouchBegin;
			obj.OnTouchEnd += OnCrystalKeyTouchEnd;
			mPerformCrystalMat.Add(obj.renderer.material);
			
			UILabel label = WJUtils.FindGameObjectByNameInAllChildren(crystalLabelContainer, "0" + i).GetComponent<UILabel>();
			label.text = string.Empty;
			mPerformCrystalLabel.Add(label);
		}
	}
	
	protected void InitPony()
	{
		// Swaps the placeholder object "1001" for the selected pony; its OnArrived event feeds
		// OnPonyArriveAtTaskPosition.
		mPony = P005Pony.Replace(Singleton<GameManager>.Instance.SelectPonyKey, GameObject.Find("1001"));
		mPony.OnArrived += OnPonyArriveAtTaskPosition;
	}
	#endregion
	
	#region Help functions
	
	/// <summary>
	/// Places the two touch hints over the 3D props. Each prop position goes to screen space
	/// through Camera.main and back into world space through the UI camera, so the particle sits
	/// over the prop in the UI layer.
	/// </summary>
	protected void StartGame()
	{	
		mTouchHints = new GameObject[2];
		GameObject parent = GameObject.Find("UI Root");
		mTouchHints[0] = WJUtils.InstantiatePrefab("Particles/TouchHint/TouchHint_01", parent, true);
		mTouchHints[0].renderer.material.shader = Shader.Find("LBShader/Particles Alpha Blended");
		mTouchHints[0].transform.position = UICamera.mainCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(mPerformMagic.transform.position));
		mTouchHints[1] = WJUtils.InstantiatePrefab("Particles/TouchHint/TouchHint_01", parent, true);
		mTouchHints[1].renderer.material.shader = Shader.Find("LBShader/Particles Alpha Blended");
		mTouchHints[1].transform.position = UICamera.mainCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(mPerformCrystal.transform.position));
	}
	
	/// <summary>
	/// Killing the target's tweens first lets a new call replace a running one instead of fighting
	/// it; ShowBottomContainer does the same with a fixed destination of the origin.
	/// </summary>
	protected void HideBottomContainer(Transform target, Vector3 pos, float delay = 0f)
	{
		HOTween.Kill(target);
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		parm.Prop("localPosition", pos);
		HOTween.To(target, 0.5f, parm);
	}
	
	/// <summary>
	/// Parses phrase mPerformedNum: "3:12,5:5" gives mPerformKey {"3","5"} and mPerformAudio
	/// {"12","5"}. Each entry must contain a ':', or info[1] throws.
	/// </summary>
	protected void GetPerformKey()
	{
	
		string[] keys = mMusicInfo[mPerformedNum].Split( ',' );
		string[] info;
		mPerformAudio = new string[keys.Length];
		mPerformKey = new string[keys.Length];
		int count = 0;
		for(int i = 0, imax = keys.Length; i < imax; i++)
		{
			info = keys[i].Split(':');
			mPerformAudio[count] = info[1];
			mPerformKey[count++] = info[0];
		}
	}
	
	protected void ShowBottomContainer(Transform target, float delay = 0f)
	{
		HOTween.Kill(target);
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		parm.Prop("localPosition", new Vector3(0, 0));
		HOTween.To(target, 0.5f, parm);
	}
	
	/// <summary>
	/// With play true, this plays the shelf particles, spawns a temporary opening effect and runs a
	/// chain on fazhen_1's material. The chain waits 3.25 s, fades the color in over 1.2 s, plays
	/// fazhen_2 and fazhen_3, waits 3 s, then fades out over 0.6 s, so callback runs about 8 s
	/// after the call. With play false, fazhen_1 fades to transparent in 0.35 s and the other two
	/// stop. mMagicEffect must already exist, which InitMagicPath ensures.
	/// </summary>
	protected void PlayMagicEffect(bool play, TweenDelegate.TweenCallback callback = null)
	{
		if(play)
		{
			ParticleSystem[] ps = WJUtils.FindGameObjectByNameInAllChildren(mPerformMagic, "PR_Shelf_0" + (mDrawNum > 0 ? 2 : 3)).GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i < ps.Length; i++)
			{
				ps[i].Play();
			}
			
			GameObject fazhen = WJUtils.InstantiatePrefab("Particles/Magic_Open/Magic_Open", mMagicEffectParent, true);
			Destroy(fazhen, 6.5f);
				
			// 法阵
			GameObject go = WJUtils.FindGameObjectByNameInAllChildren(mMagicEffect, "fazhen_1");
			TweenParms parm = new TweenParms();
			parm.Delay(3.25f);
			parm.Prop("color", new Color(0.5f, 0.5f, 0.5f, 0.5f));
			parm.OnComplete(delegate()
			{
				ParticleSystem ps1 = WJUtils.FindGameObjectByNameInAllChildren(mMagicEffect, "fazhen_2").particleSystem;
				ParticleSystem ps2 = WJUtils.FindGameObjectByNameInAllChildren(mMagicEffect, "fazhen_3").particleSystem;
				ps1.Play();
				ps2.Play();
				
				// Node_04 has a second story prop. It is created at zero scale here, and
				// DelayPlayStoryAnimation later grows it to full size.
				if(mCurrentNode.name == "Node_04")
				{
					mMagicItem2 = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_Wings", mItemController2, true);
					mMagicItem2.layer = LayerMask.NameToLayer("Bubble");
					mMagicItem2.transform.localScale = Vector3.zero;
					mMagicItem2.transform.parent = mItemController2.transform;
					mItemController2.GetComponent<AniEventReceiver>().BehaviourTarget = mMagicItem2;
				}
				
				parm = new TweenParms();
				parm.Delay(3f);
				parm.Prop("color", new Color(0.5f, 0.5f, 0.5f, 0f));
				// The fazhen particles stop when the fade-out actually starts, after its 3 s
				// delay, not when this step is scheduled.
				parm.OnStart(delegate()
				{
					ps1.Stop();
					ps2.Stop();
				});
				parm.OnComplete(callback);
				HOTween.To(go.particleSystem.renderer.material, 0.6f, parm);	
			});
			HOTween.To(go.particleSystem.renderer.material, 1.2f, parm);	
		}
		else
		{
			Common.PlaySoundEffect("P005:023");
			
			GameObject go = WJUtils.FindGameObjectByNameInAllChildren(mMagicEffect, "fazhen_1");
			TweenParms parm = new TweenParms();
			parm.Prop("color", new Color(0.5f, 0.5f, 0.5f, 0f));
			parm.OnComplete(callback);
			HOTween.To(go.particleSystem.renderer.material, play ? 1 : 0.35f, parm);	
			
			WJUtils.FindGameObjectByNameInAllChildren(mMagicEffect, "fazhen_2").particleSystem.Stop();
			WJUtils.FindGameObjectByNameInAllChildren(mMagicEffect, "fazhen_3").particleSystem.Stop();
		}
	}
	
	/// <summary>
	/// Starts a task from a prop touch or a repeat of the magic loop. In every case the pony is
	/// sent walking, and its arrival continues the task in OnPonyArriveAtTaskPosition according to
	/// mCurrentTask.
	/// </summary>
	protected void MoveToTask(string task)
	{
		switch(task)
		{
			case "01":
				{
					mTalkText = WJUtils.FindGameObjectByNameInAllChildren(mTalkContainer, "Tip_text").GetComponent<UILabel>();

					// The key hint is created once for the music task and stopped at once; it only
					// plays after the delay set by PlayCrystalTouchHint.
					mCrystalKeyTouchHint = WJUtils.InstantiatePrefab("Particles/TouchHint/TouchHint_01", GameObject.Find("UI Root"), true).particleSystem;
					mCrystalKeyTouchHint.name = "CrystalKeyTouchHint";
					mCrystalKeyTouchHint.playOnAwake = false;
					mCrystalKeyTouchHint.startSize = 0.45f;
					StopCrystalTouchHint();

					mTipWait = StringsTemplate.Tem(new object[]{"1018"}).text;
					mTipPlay = StringsTemplate.Tem(new object[]{"1019"}).text;
					
					mCurrentTask = "01";
					
					GameObject obj = GameObject.Find("MusicPos");
					
					mPony.mDesRot = obj.transform.rotation;
					mPony.MoveToDestination(obj.transform.position,true, 0.4f);
					MoveCamera(mCameraMusicTrans, null, 0.55f);
					
					Common.PlaySoundEffect("P005:001");
				}
				break;
			
			case "02":
				{
					// This must run before anything else here: it chooses the paths and creates
					// mMagicEffect for this round.
					InitMagicPath();
					
					mCurrentTask = "02";
					
					mPony.mDesRot = Quaternion.Euler(0, 128, 0);
					mPony.MoveToDestination(new Vector3(0.5f, 0.03f, 0.5f), false, 0.03f);
					MoveCamera(mCameraMagicTrans, null, 0.45f);
					
					GameObject obj = GameObject.Find("MagicPos");
					HOTween.To(mPerformMagic.transform, 2f, "position", obj.transform.position);
					
					// 魔法故事情节
					int randomIndex = 0;
					// Random.Range(2, 5) yields 2, 3 or 4. The loop retries until the result
					// differs from the last story, and bumps the seed on each retry.
					do{
						randomIndex = Random.Range(2, 5);
						Random.seed++;
					}while(randomIndex == mLastIndex);
					mLastIndex = randomIndex;
					
					mCurrentNode = WJUtils.FindGameObjectByNameInAllChildren(mAniEventController, "Node_0" + mLastIndex);
					mItemController = WJUtils.FindGameObjectByNameInAllChildren(mCurrentNode, "ItemController");
					// The first reset of a controller records an "...Origin" snapshot; later
					// resets restore the controller to it, so each story starts from the same
					// pose.
					ResetControllerInfo(mItemController);
					
					mPonyController = WJUtils.FindGameObjectByNameInAllChildren(mCurrentNode, "PonyController");
					ResetControllerInfo(mPonyController);
					
					mCameraController = WJUtils.FindGameObjectByNameInAllChildren(mCurrentNode, "CameraController");
					ResetControllerInfo(mCameraController);
					
					if(mCurrentNode.name == "Node_04")
					{
						mItemController2 = WJUtils.FindGameObjectByNameInAllChildren(mCurrentNode, "ItemController2");
						ResetControllerInfo(mItemController2);
					}
				}
				break;
			default:
			{
				Debug.Log("出错了，没有" + task + "道具的互动！");
				break;
			}
		}
	}
	
	// 显示谈话提示
	protected void ShowTalkTip(bool show, float delay = 0f, string tipString = "", TweenDelegate.TweenCallback callback = null)
	{
		HOTween.Kill(mTalkContainer.transform);
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		parm.Prop("localPosition", new Vector3(0, show ? 0 : -300));
		parm.OnStart(delegate()
		{
			if(show)
			{
				mTalkText.text = tipString;
			}
		});
		parm.OnComplete(delegate()
		{
			if(!show)
			{
				mTalkText.text = tipString;
			}
			if(callback != null)	callback();
			mTalkIsOpened = show;
		});
		
		HOTween.To(mTalkContainer.transform, 0.75f, parm);
	}
	
	// 显示绘画遮罩
	protected void ShowPaintMask(bool show)
	{
		HOTween.Kill(mCameraMask.renderer.material);
		TweenParms parm = new TweenParms();
		parm.Prop("color", new Color(0f, 0f, 0f, show ? 0.2f : 0f));
		HOTween.To(mCameraMask.renderer.material, 0.35f, parm);
	}
	
	/// <summary>
	/// Picks a magic index 1..3 that differs from the previous one, then a path set offset of 0 or
	/// 3. Random.Range(1f, 10f) &gt; 5 gives offset 0 about 5/9 of the time. For example, index 2
	/// with offset 3 loads "magic_05_1" and "magic_05_2" as a two-segment drawing. Index 3 with
	/// offset 0 loads the single path "magic_03" and leaves mBezierPath2 null, which is only read
	/// when mLineSegmentMaxNum is 2.
	/// </summary>
	protected void InitMagicPath()
	{
		int randomIndex = 0;
		do
		{
			randomIndex = Random.Range(1, 4);
		}while(mMagicIndex == randomIndex);
		mMagicIndex = randomIndex;
		
		int pathSetOffset = Random.Range(1f, 10f) > 5f ? 0 : 3;
		
		if(mMagicIndex == 3)
		{
			mLineSegmentMaxNum = 1;
			mBezierPath = mPathParent.FindChild("magic_0" + (mMagicIndex + pathSetOffset)).GetComponent<BezierCurve>();
			mBezierPath2 = null;
		}
		else
		{
			mLineSegmentMaxNum = 2;
			mBezierPath = mPathParent.FindChild("magic_0" + (mMagicIndex + pathSetOffset) + "_1").GetComponent<BezierCurve>();
			mBezierPath2 = mPathParent.FindChild("magic_0" + (mMagicIndex + pathSetOffset) + "_2").GetComponent<BezierCurve>();
		}
		
		mMagicEffect = WJUtils.InstantiatePrefab("Particles/005/Fazhen_0" + mMagicIndex, mMagicEffectParent, true);
		// Starts the new circle effect in its hidden state; it is only shown once the drawing is
		// done.
		PlayMagicEffect(false);
	}
	
	/// <summary>
	/// Killing the camera's tweens first means a new move replaces one already in flight. The move
	/// always takes 2.5 s after the delay.
	/// </summary>
	protected void MoveCamera(Transform target, TweenDelegate.TweenCallback callback= null, float delay = 0f)
	{
		HOTween.Kill(mSceneCamera.transform);
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		parm.Prop("position", target.position);
		parm.Prop("rotation", target.rotation);
		parm.OnComplete(callback);
		HOTween.To(mSceneCamera.transform, 2.5f,  parm);
	}
	
	#endregion
	
	#region Performance function
	
	// 每段演奏的前置准备
	protected IEnumerator Preperform(float delay = 2f)
	{	
		GetPerformKey();
		mPerformRecordIndex = 0;
		WJSound2D.PauseBackgroundMusic();
		
		yield return new WaitForSeconds(delay);
		
		EnableCrystalTouch(false);
		ShowTalkTip(true, 0f, mTipWait);
		yield return new WaitForSeconds(1.5f);
		
		for(int i = 0; i < mPerformKey.Length; i++)
		{
			// Keys are "1".."7", so subtracting one gives a list index from 0 to 6.
			int index = int.Parse(mPerformKey[i]) - 1;
			ShineCrystal(mPerformCrystalMat[index]);
			ShineLabel(mPerformCrystalLabel[index], (i + 1).ToString());
			
			int track = int.Parse(mPerformAudio[i]);
			string keySound = string.Empty;
			// Tracks above 9 keep their two digits and smaller ones get a zero pad: track "7"
			// plays "key07", track "12" plays "key12".
			if(track > 9)
			{
				keySound = "key" + mPerformAudio[i];
			}
			else
			{
				keySound = "key0" + mPerformAudio[i];
			}
			Common.PlaySoundEffect("P005:" + keySound);
			
			yield return new WaitForSeconds(mDuration);
			
			DimCrystal(mPerformCrystalMat[index]);
			DimLabel(mPerformCrystalLabel[index]);
			
			yield return new WaitForSeconds(mIntarval);
		}
		
		yield return new WaitForSeconds(0.5f);
		// Shows the play tip, then hides it 1.5 s after it has finished opening.
		ShowTalkTip(true, 0f, mTipPlay, delegate(){ ShowTalkTip(false, 1.5f); } );

		mNextTouchCrystalKey = WJUtils.FindGameObjectByNameInAllChildren(mPerformCrystal, "hint0" + mPerformKey[0]);
		PlayCrystalTouchHint(mIsFirstTouch ? 3f : 8f);
		mIsFirstTouch = false;
		
		EnableCrystalTouch(true);
		
		if(mIsNewMusic)
		{
			mIsNewMusic = false;
			Common.PlaySoundEffect("P005:525");
		}
	}
	
	/// <summary>
	/// Started by name so that StopCoroutine by name can cancel it. Restarting it resets the
	/// countdown, so only the latest hint request fires.
	/// </summary>
	protected void PlayCrystalTouchHint(float delay)
	{
		StopCoroutine("DelayPlayCrystalTouchHint");
		StartCoroutine("DelayPlayCrystalTouchHint", delay);
	}
	
	protected void StopCrystalTouchHint()
	{
		StopCoroutine("DelayPlayCrystalTouchHint");
		mCrystalKeyTouchHint.Stop();
	}
	
	protected IEnumerator DelayPlayCrystalTouchHint(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// Uses the same world-to-screen-to-UI mapping as StartGame to put the hint over the key's
		// "hint0N" anchor.
		mCrystalKeyTouchHint.transform.position = UICamera.mainCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(mNextTouchCrystalKey.transform.position));
		mCrystalKeyTouchHint.Play();
	}
	
	/// <summary>
	/// Runs after a miss with the keys locked. It lights keys 1..7 with their sounds every 0.2 s,
	/// while DimCrystalOneByOne starts dimming them 0.7 s in. That chain then restarts Preperform,
	/// which replays the same phrase because mPerformedNum has not changed.
	/// </summary>
	protected IEnumerator ShineCrystalOneByOne(float delay = 0.1f)
	{
		EnableCrystalTouch(false);
		yield return new WaitForSeconds(delay);
		
		StartCoroutine("DimCrystalOneByOne", 0.7f);
		for(int i = 0; i < 7; i++)
		{
			Common.PlaySoundEffect("P005:key0" + (i + 1));
			ShineCrystal(mPerformCrystalMat[i]);
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	protected IEnumerator DimCrystalOneByOne(float delay = 0.5f)
	{
		yield return new WaitForSeconds(delay);
		
		for(int i = 0; i < 7; i++)
		{
			DimCrystal(mPerformCrystalMat[i]);
			yield return new WaitForSeconds(0.2f);
		}
		
		StartCoroutine("Preperform", 0.45f);
	}
	
	protected void ShineCrystal(Material sender, float delay = 0f)
	{
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		// Lights a key by raising its material alpha from 0 to 100/255, about 0.39, over 0.1 s.
		parm.Prop("color", new Color(1f, 1f, 1f, 100f/255));
		HOTween.To(sender, 0.1f, parm);
	}
	
	protected void DimCrystal(Material sender, float delay = 0f, TweenDelegate.TweenCallback callback = null)
	{
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		parm.OnComplete(callback);
		parm.Prop("color", new Color(1f, 1f, 1f, 0f));
		HOTween.To(sender, 0.1f, parm);
	}
	
	protected void ShineLabel(UILabel label, string text, float delay = 0f)
	{
		// Setting alpha to 0 before the text makes the number fade in rather than pop.
		label.alpha = 0f;
		label.text = text;
		
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		parm.Prop("alpha", 1f);
		HOTween.To(label, 0.075f, parm);
	}
	
	protected void DimLabel(UILabel label, float delay = 0f)
	{
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		parm.Prop("alpha", 0f);
		// The text is cleared only after the fade, so the number stays readable while it
		// disappears.
		parm.OnComplete(delegate(){ label.text = string.Empty; });
		HOTween.To(label, 0.075f, parm);
	}
	
	/// <summary>
	/// Toggles every collider under the crystal, including all the keys. The crystal's own collider
	/// was already destroyed in OnItemTouchBegin, so enabling here cannot make the prop selectable
	/// again.
	/// </summary>
	protected void EnableCrystalTouch(bool enable)
	{
		Collider[] cols = mPerformCrystal.GetComponentsInChildren<Collider>();
		for(int i = 0; i < cols.Length; i++)
		{
			cols[i].enabled = enable;
		}
	}
	
	/// <summary>
	/// Moves the UI tip over the brush using the paint camera. Showing adds a bubble particle under
	/// it; hiding destroys that child by its clone name.
	/// </summary>
	protected void ShowPaintBrushTip(bool show)
	{
		mPaintBrushTip.transform.position = UICamera.mainCamera.ScreenToWorldPoint(mPaintCamera.WorldToScreenPoint(mPaintBrush.transform.position));
		if(show)
		{
			GameObject ps = WJUtils.InstantiatePrefab("Particles/BubblePro_fly/BubblePro_fly", mPaintBrushTip, true);
			ps.particleSystem.Play();
		}
		else
		{
			Destroy(WJUtils.FindGameObjectByNameInAllChildren(mPaintBrushTip, "BubblePro_fly(Clone)"));
		}
	}
	
	/// <summary>
	/// Runs 8 s after the last phrase. Background music resumes, and the "ReturnStartPos" state
	/// makes the pony's arrival finish the game.
	/// </summary>
	protected void ReturnFromMusic()
	{
		WJSound2D.ResumeBackgroundMusic();
		mCurrentTask = "ReturnStartPos";
		mPony.MoveToDestination(Vector3.up * 0.03f, true, 0.03f);
		MoveCamera(mCameraOriginTrans);
	}
	
	#endregion
	
	/// <summary>
	/// Stores or restores a controller's pose using a sibling object named after it plus "Origin".
	/// A null controller is ignored, which lets callers pass mItemController2 and mCameraController
	/// when a node lacks them.
	/// </summary>
	protected void ResetControllerInfo(GameObject controller)
	{
		if(controller == null)	return;
		
		GameObject parent = controller.transform.parent.gameObject;
		GameObject origin = WJUtils.FindGameObjectByNameInAllChildren(parent, controller.name + "Origin");
		if(origin == null)
		{
			origin = new GameObject(controller.name + "Origin");
			origin.transform.parent = controller.transform.parent;
			origin.transform.position = controller.transform.position;
			origin.transform.rotation = controller.transform.rotation;
			origin.transform.localScale = controller.transform.localScale;
		}
		else
		{
			controller.animation.Stop();
			controller.transform.position = origin.transform.position;
			controller.transform.rotation = origin.transform.rotation;
			controller.transform.localScale = origin.transform.localScale;
		}
	}
	
	#region 魔法故事

	/// <summary>
	/// Called through Invoke 0.5 s after the circle effect ends. The pony's own script and nav
	/// agent are disabled so the controller animation alone moves it. The pony, prop and camera are
	/// parented under their controllers, so playing the controller animations carries them along.
	/// Each receiver's BehaviourTarget is pointed at the object it carries.
	/// </summary>
	protected void DelayPlayStoryAnimation()
	{
		mPony.enabled = false;
		mPony.mAgent.enabled = false;
		mPony.transform.parent = mPonyController.transform;
		mPonyController.GetComponent<AniEventReceiver>().BehaviourTarget = mPony.gameObject;
		mMagicItem.transform.parent = mItemController.transform;
		mItemController.GetComponent<AniEventReceiver>().BehaviourTarget = mMagicItem;
		
		mPonyController.animation.Play();
		mItemController.animation.Play();
		
		if(mCameraController != null)
		{
			mSceneCamera.transform.parent = mCameraController.transform;
			mCameraController.GetComponent<AniEventReceiver>().BehaviourTarget = mSceneCamera.gameObject;
			mCameraController.animation.Play();
		}
		
		if(mItemController2 != null)
		{
			mItemController2.animation.Play();
			TweenParms parm = new TweenParms();
			parm.Prop("localScale", Vector3.one);
			HOTween.To(mMagicItem2.transform, 0.35f, parm);
		}
	}
	#endregion

	#region 划法阵
	
	/// <summary>
	/// Handles the first prop touch. It removes both hints, destroys both prop colliders so only
	/// one task can ever be chosen, starts the task named by the prop, and bounces the prop to 110%
	/// scale and back.
	/// </summary>
	protected bool OnItemTouchBegin(DragObject sender)
	{
		Common.PlaySoundEffect("Common:006");
		
		for(int i = 0; i < 2; i++)
		{
			TweenParms parm = new TweenParms();
			parm.Prop("color", new Color(0.5f, 0.5f, 0.5f, 0f));
			HOTween.To(mTouchHints[i].particleSystem.renderer.material, 0.5f, parm);
			Destroy(mTouchHints[i]);
		}
		
		sender.RemoveEventFocus();
		Destroy(mPerformCrystal.collider);
		Destroy(mPerformMagic.collider);
		
		MoveToTask(sender.name);
		
		Vector3 oldScale = sender.transform.localScale;
		TweenParms parm1 = new TweenParms();
		parm1.Prop("localScale",  oldScale * 1.1f);
		parm1.OnComplete(delegate()
		{
			parm1 = new TweenParms();
			parm1.Delay(0.1f);
			parm1.Prop("localScale", oldScale);
			HOTween.To(sender.transform, 0.15f, parm1);
		});
		HOTween.To(sender.transform, 0.15f, parm1);
		
		if(sender.name == "02")
		{
			Common.PlaySoundEffect("P005:007");
		}
		
		return true;
	}
	
	// 开始绘画
	protected bool OnPaintBrushTouchBegin(DragObject sender)
	{
		if(!Common.IsPlaySoundEffect("P005:011"))
		{
			Common.PlaySoundEffect("P005:011");
		}
		
		mCanPaint = true;
		mPaintSlashTip.Play();
		return false;
	}
	
	// 正在绘画
	protected bool OnPaintBrushMoving(DragObject sender, Vector2 delta)
	{
		if(mCanPaint == false)
		{
			return true;
		}
		
		if(!Common.IsPlaySoundEffect("P005:012"))
		{
			Common.PlaySoundEffect("P005:012");
		}
		
		// Stops any snap tween that is still running, so the latest drag step takes control of the
		// brush.
		HOTween.Kill(mPaintBrush.transform);
		Ray ray = mPaintCamera.ScreenPointToRay(UICamera.currentTouch.pos);
		RaycastHit[] hits = Physics.RaycastAll(ray);
		
		// 保证只射中绘画黑板
		for (int i = 0; i < hits.Length; i++) 
		{
			if(hits[i].collider.name == "Drawingboard")
			{
				Vector3 clostPoint;
				bool isPass = true;
				bool isPointComplete = false;
				bool isValid = mCurrentPath.GetClosetPointOnCurve(hits[i].point, ref mIsCrossComplete, mIsPointComplete, 0.1f, 0.012f, out isPass, out isPointComplete, out clostPoint);
				if(isPass == false)
				{
					if(isPointComplete)
					{
						if(isValid)
						{
							// Painting is locked during the 0.1 s snap, so drag steps that arrive
							// mid-tween cannot start a second snap.
							mCanPaint = false;
							Vector3 addPoint = clostPoint;
							TweenParms parm = new TweenParms();
							parm.Prop("position", clostPoint);
							parm.OnUpdate(delegate()
							{
								Vector3 pos = mPaintBrush.transform.position;
								mCurrentDrawLine.UpdateLastPoint(pos);
								mPaintBrushTip.transform.position = UICamera.mainCamera.ScreenToWorldPoint(mPaintCamera.WorldToScreenPoint(pos));
							});
							parm.OnComplete(delegate()
							{
								mCanPaint = true;
								mCurrentDrawLine.AddPoint(addPoint);
								mIsCrossComplete = true;
								
								if(!Common.IsPlaySoundEffect("P005:011"))
								{
									Common.PlaySoundEffect("P005:011");
								}
								
								// Reaching the path's last point ends the segment: the brush is
								// released, its collider disabled, and OnPaintDrawComplete decides
								// what comes next.
								if(mCurrentPath.IsLastPoint())
								{
									Common.PlaySoundEffect("P005:014");
									ShowPaintBrushTip(false);
									mCanPaint = false;
									sender.RemoveEventFocus();
									mPaintSlashTip.Stop();
									mPaintBrush.collider.enabled = false;
									OnPaintDrawComplete();
								}
							});
							
							HOTween.To(mPaintBrush.transform, 0.1f, parm);
						}
						else
						{
							// While this snap runs, mIsPointComplete is false, and that value is
							// passed into the next GetClosetPointOnCurve query.
							mIsPointComplete = false;
							TweenParms parm = new TweenParms();
							parm.Prop("position", clostPoint);
							parm.OnUpdate(delegate()
							{
								Vector3 pos = mPaintBrush.transform.position;
								mCurrentDrawLine.UpdateLastPoint(pos);
								mPaintBrushTip.transform.position = UICamera.mainCamera.ScreenToWorldPoint(mPaintCamera.WorldToScreenPoint(pos));
							});
							parm.OnComplete(delegate()
							{
								mIsPointComplete = true;
							});
							
							HOTween.To(mPaintBrush.transform, 0.1f, parm);
						}
					}
				}
				else
				{
					Common.StopSoundEffect("P005:012");
					sender.RemoveEventFocus();
					mPaintSlashTip.Stop();
					
					mCanPaint = false;
				}
			}
		}
		
		return true;
	}
	
	// 结束绘画
	protected bool OnPaintBrushTouchEnd(DragObject sender)
	{
		Common.StopSoundEffect("P005:012");
		mPaintSlashTip.Stop();
		return true;
	}
	
	// 完成绘画
	protected void OnPaintDrawComplete()
	{
		mLineSegmentCount++;
		
		if(mLineSegmentCount < mLineSegmentMaxNum)
		{
			// 进行第二段绘画
			mBeizerPoints = mBezierPath2.GetBeizerCurvePoints();
			mPaintBrush.transform.position = mBeizerPoints[0];
			mDisplayLine2.CreateLine(mLineCamera, "Display2", mBeizerPoints[0], mDisplayLineMatName, "Cap", -2f);
			mDisplayLine2.SetLineWidth(mLineWidth);
			mBezierIndex = 1;
			mCurrentDisplayLine = mDisplayLine2;
			
			// OnAutoPaint sees mLineSegmentCount above 0 when it finishes, so it then switches
			// tracing to the second path and its draw line.
			OnAutoPaint(1f);
		}
		else
		{
			foreach (var vertex in mLinePointPs) 
			{
				vertex.particleSystem.Stop();
				Destroy(vertex, 1f);
			}
			mLinePointPs.Clear();
			
			//完成引导线，开始动画
			mDisplayLine.ClearLine(0.05f);
			// The guide lines vanish almost at once (0.05) while the traced lines linger for 1.
			mDrawLine.ClearLine(1f);
			if(mDisplayLine2.mIsCreated)
			{
				mDisplayLine2.ClearLine(0.05f);
				mDrawLine2.ClearLine(1f);
			}
			
			ShowPaintMask(false);
			Common.PlaySoundEffect("P005:013");
			
			// 故事动画
			PlayMagicEffect(true, delegate()
				{
					mLongAnimationValid = true;
					
					mDrawNum++;
					mCurrentTask = mDrawNum == mRequiredDrawNum ? "ToEnd" : "To02";
					
					GameObject piff = WJUtils.InstantiatePrefab("Particles/Polymorph/Polymorph_0" + Random.Range(1, 4), mMagicItem, true);
					Destroy(piff, 2f);
					
					Invoke("DelayPlayStoryAnimation", 0.5f);
					Common.PlaySoundEffect("P005:526");
				});
		}
	}
	
	// 直接根据贝塞尔曲线顶点绘画
	protected void OnAutoPaint(float delay = 0f)
	{
		TweenParms parm = new TweenParms();
		parm.Delay(delay);
		parm.Prop("position", mBeizerPoints[mBezierIndex]);
		parm.OnComplete(delegate()
			{
				// The post-increment both adds the point just reached and advances to the next
				// target before the bounds check below.
				mCurrentDisplayLine.AddPoint(mBeizerPoints[mBezierIndex++]);
				GameObject go = WJUtils.InstantiatePrefab("Particles/Vertex/Vertex", mVertexEffectParent, true);
				go.transform.position = UICamera.mainCamera.ScreenToWorldPoint(mPaintCamera.WorldToScreenPoint(mPaintBrush.transform.position));
				mLinePointPs.Add(go);
			
				if(mBezierIndex < mBeizerPoints.Length)
				{
					OnAutoPaint(0f);
				}
				else
				{
					if(mLineSegmentCount > 0)
					{
						mBeizerPoints = mBezierPath2.GetBeizerCurvePoints();
						mPaintBrush.transform.position = mBeizerPoints[0];
						mDrawLine2.CreateLine(mLineCamera, "DrawLinePart2", mPaintBrush.transform.position, mDrawLineMatName, "Cap", -2f);
						mDrawLine2.SetLineWidth(mLineWidth);
						mCurrentDisplayLine = mDisplayLine2;
						mCurrentDrawLine = mDrawLine2;
						mCurrentPath = mBezierPath2;
						// The second path's progress is reset here; the first path is reset when
						// the pony arrives at the shelf.
						mCurrentPath.ResetIndexs();
						
						mPaintBrush.collider.enabled = true;
						ShowPaintBrushTip(true);
						
						mIsCrossComplete = false;
					}
					else
					{
						mIsCrossComplete = false;
						mPaintBrush.collider.enabled = true;
						mBeizerPoints = mBezierPath.GetBeizerCurvePoints();
						mPaintBrush.transform.position = mBeizerPoints[0];
						
						mCurrentDisplayLine = mDisplayLine;
						mDrawLine.CreateLine(mLineCamera, "DrawLine", mPaintBrush.transform.position, mDrawLineMatName, "Cap", -2f);
						mDrawLine.SetLineWidth(mLineWidth);
						mCurrentDrawLine = mDrawLine;

						mCurrentPath = mBezierPath;
						ShowPaintBrushTip(true);
					}
				}
			});
		parm.OnUpdate(delegate() 
					{ 
						mCurrentDisplayLine.UpdateLastPoint(mPaintBrush.transform.position);
					});
		
		HOTween.To(mPaintBrush.transform, 0.85f, parm);
	}
	#endregion
	
	#region Pony Action Finish
	
	/// <summary>
	/// Continues a task once the pony has walked to its position; mCurrentTask decides what
	/// happens, and any other value is only logged.
	/// </summary>
	protected void OnPonyArriveAtTaskPosition()
	{
		switch(mCurrentTask)
		{
			case "01":
				{
					mPony.PlayAnimation("fly_idle",WrapMode.Loop,0.3f);
					EnableCrystalTouch(false);
					
					Common.PlaySoundEffect("P005:524", 1.5f);
					
					mIsNewMusic = true;
					// Keys stay locked until the demonstration started here finishes.
					StartCoroutine("Preperform", 1.5f);
				}
				break;
			case "02":
				{
					GameObject tray = WJUtils.FindGameObjectByNameInAllChildren(mPerformMagic, "PR_Shelf_01");
					// The first drawing lifts one shelf child and later drawings lift another. It
					// rises to local height 1.4 over 1 s under the tray.
					GameObject tray2 = WJUtils.FindGameObjectByNameInAllChildren(mPerformMagic, "Shelf_0" + (mDrawNum > 0 ? 2 : 3));
					tray2.transform.parent = tray.transform;
					TweenParms parm = new TweenParms();
					parm.Prop("localPosition", new Vector3(0, 1.4f));
					parm.OnComplete(delegate()
						{
							// 创建精灵
							GameObject go = WJUtils.InstantiatePrefab("Particles/Polymorph/Polymorph_01", mItemContainer.gameObject, true);
							go.transform.position = tray2.transform.position;
							Destroy(go, 5f);
							
							// The prop spawns at zero scale on the lifted shelf and grows to its
							// listed scale in 0.15 s, for example 4.8 for "PR_Potion_01". After a
							// 2.5 s wait it flies to the story's ItemController over 1 s.
							int index = Random.Range(0, mAdvItemNames.Length);
							mMagicItem = WJUtils.InstantiatePrefab("Entities/Items/Prefab/" + mAdvItemNames[index], mItemContainer.gameObject, true);
							mMagicItem.layer = LayerMask.NameToLayer("Bubble");
							mMagicItem.transform.position = tray2.transform.position;
							mMagicItem.transform.localScale = Vector3.zero;
							Common.PlaySoundEffect("P005:009");
							
							parm = new TweenParms();
							parm.Prop("localScale", Vector3.one * mAdvItemScales[index]);
							parm.OnComplete(delegate()
								{
									parm = new TweenParms();
									parm.Delay(2.5f);
									parm.OnComplete(delegate()
									{
										// 灰色遮罩
										mPaintCamera.gameObject.SetActive(true);
										mSceneCamera.tag = "Untagged";
										mPaintCamera.tag = "MainCamera";
										
										// Resets this round's drawing: segment count, path
										// progress and a guide line starting at the brush.
										// OnAutoPaint then draws the guide 1 s later.
										mLineSegmentCount = 0;
										mBezierPath.ResetIndexs();
										mBeizerPoints = mBezierPath.GetBeizerCurvePoints();
										mPaintBrush.transform.position = mBeizerPoints[0];
										
										mDisplayLine.CreateLine(mLineCamera, "Display", mBeizerPoints[0], mDisplayLineMatName, "Cap", -2f);
										mDisplayLine.SetLineWidth(mLineWidth);
										mBezierIndex = 1;
										mCurrentDisplayLine = mDisplayLine;
										ShowPaintMask(true);
										OnAutoPaint(1f);
										
										Common.PlaySoundEffect("P005:010", 4f);
									});
									parm.Prop("position", mItemController.transform.position);
									HOTween.To(mMagicItem.transform, 1f, parm);
								});
							HOTween.To(mMagicItem.transform, 0.15f, parm);
								
							Destroy(tray2);
						});
					HOTween.To(tray2.transform, 1f, parm);
					
					mPony.PlayAnimation("cast", WrapMode.Once);
					
					if(mIsFirstMagic)
					{
						mIsFirstMagic = false;
						Common.PlaySoundEffect("P005:008");
					}
					else
					{
						Common.PlaySoundEffect("P005:016");
					}
				}
				break;
			case "ReturnStartPos":
				
				mCurrentTask = "None";
				mPony.PlayAnimation("idle", WrapMode.Loop);
				
				// Random.Range with ints excludes the upper bound, so the two values fall in 4..6
				// and 8..12.
				CompleteGame(5f, Random.Range(4, 7), Random.Range(8, 13));
				
				Invoke("OnPonyGoback", 1f);
				break;
				
			default:
				{
					Debug.Log("Error Task!!!");
					break;
				}
		}
	}
	#endregion
	
	#region Crystal keys events
	
	/// <summary>
	/// Checks a key press against the phrase. A correct key plays its track and advances, ending
	/// the phrase when all keys are matched. After the last phrase, the full piece plays and the
	/// pony returns 8 s later. A wrong key slows the next demonstration by 0.2 s, up to 2: from
	/// 1.0, five misses reach the cap. It then locks the keys and, once the pressed key has dimmed,
	/// replays all keys and the same phrase.
	/// </summary>
	protected bool OnCrystalKeyTouchBegin(DragObject sender)
	{
		mLastTouchTime = Time.time;
		
		StopCrystalTouchHint();
		
		if(mTalkIsOpened)
		{
			ShowTalkTip(false);
		}
		
		// Key objects are named "1".."7", so the name maps straight to a list index.
		int index = int.Parse(sender.name) - 1;
		ShineCrystal(mPerformCrystalMat[index]);
		WJUtils.FindGameObjectByNameInAllChildren(mCrystalTouchEffect, sender.name).particleSystem.Play();
		
		if(sender.name == mPerformKey[mPerformRecordIndex])
		{
			int track = int.Parse(mPerformAudio[mPerformRecordIndex]);
			string keySound = string.Empty;
			if(track > 9)
			{
				keySound = "key" + mPerformAudio[mPerformRecordIndex];
			}
			else
			{
				keySound = "key0" + mPerformAudio[mPerformRecordIndex];
			}
			Common.PlaySoundEffect("P005:" + keySound);
			
			mPerformRecordIndex++;
			
			if(mPerformRecordIndex == mPerformKey.Length)
			{
				mPerformedNum++;
				mDuration = mDurationOrigin;
				mIntarval = mIntervalOrigin;
				
				EnableCrystalTouch(false);
				
				// More phrases remain, so the next one is demonstrated after 1.5 s; Preperform
				// reads the new mPerformedNum.
				if(mPerformedNum < mRequirePerformNum)
				{
					GameObject go = WJUtils.InstantiatePrefab("Particles/PlayFinish/PlayFinish", WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "effect0" + sender.name), true);
					go.layer = LayerMask.NameToLayer("Bubble");
					go.AddComponent<AutoDestructParticleSystem>();
					
					StartCoroutine("Preperform", 1.5f);
					mIsNewMusic = true;
					Common.PlaySoundEffect("P005:524", 1.5f);
				}
				else
				{
					Common.PlaySoundEffect("P005:022");
					Common.PlaySoundEffect("P005:005");
					Common.PlaySoundEffect("P005:006");
					GameObject go = WJUtils.InstantiatePrefab("Particles/PlayEnd/PlayEnd", WJUtils.FindGameObjectByNameInAllChildren(mPerformCrystal, "effect04"), true);
					go.layer = LayerMask.NameToLayer("Bubble");
					go.AddComponent<AutoDestructParticleSystem>();
					Common.PlaySoundEffect("P005:" + mMusicIndex, 0.1f);
					Invoke("ReturnFromMusic", 8f);
				}
			}
			else
			{
				mNextTouchCrystalKey = WJUtils.FindGameObjectByNameInAllChildren(mPerformCrystal, "hint0" + mPerformKey[mPerformRecordIndex]);
				PlayCrystalTouchHint(8f);
			}
		}
		else
		{
			Common.PlaySoundEffect("P005:keyMiss");
			Common.PlaySoundEffect("P005:002");
			mDuration += 0.2f;
			mDuration = mDuration > 2f ? 2f : mDuration;
			EnableCrystalTouch(false);
			
			GameObject go = WJUtils.InstantiatePrefab("Particles/PlayMiss/PlayMiss_0" + sender.name, sender.gameObject, true);
			go.layer = LayerMask.NameToLayer("Bubble");
			Destroy(go, 3f);
			sender.RemoveEventFocus();
			
			// The pressed key stays lit for the new mDuration before the replay sequence starts.
			DimCrystal(mPerformCrystalMat[index], mDuration, delegate()
				{
					StartCoroutine("ShineCrystalOneByOne", 0.2f);
				});
		}
		
		return false;
	}
	
	/// <summary>
	/// Keeps a pressed key lit for at least 0.4 s. Released after 0.1 s, it dims after 0.3 s more;
	/// held for 0.5 s, it dims at once.
	/// </summary>
	protected bool OnCrystalKeyTouchEnd(DragObject sender)
	{
		float delayTime = 0.4f - (Time.time - mLastTouchTime);
		delayTime = delayTime < 0 ? 0f : delayTime;
		
		int index = int.Parse(sender.name) - 1;
		DimCrystal(mPerformCrystalMat[index], delayTime);
		
		return false;
	}
	#endregion
	
	#region Common events

	/// <summary>
	/// Receives every story-animation finish from AniEventReceiver; the mLongAnimationValid flag
	/// limits it to one response per story. It detaches the pony, destroys the story props, and
	/// resets the controllers to their origins. Depending on mCurrentTask, it either starts the
	/// next magic round or restores the scene camera and sends the pony back to the start.
	/// </summary>
	protected void OnLongAnimationFinish()
	{
		if(mLongAnimationValid)
		{
			mLongAnimationValid = false;
			
			mPony.transform.parent = null;
			
			if(mMagicItem != null)
			{
				Destroy(mMagicItem);
			}
			
			if(mMagicItem2 != null)
			{
				Destroy(mMagicItem2);
				mItemController2 = null;
				mMagicItem2 = null;
			}
			
			ResetControllerInfo(mPonyController);
			ResetControllerInfo(mItemController);
			ResetControllerInfo(mItemController2);
			ResetControllerInfo(mCameraController);
			
			// Cleared so that the next story can only animate the camera if MoveToTask finds a
			// camera controller in its new node.
			mCameraController = null;
			
			switch(mCurrentTask)
			{
				case "To02":
					{
						PlayMagicEffect(false, delegate()
							{
								Destroy(mMagicEffect);
								
								mPony.enabled = true;
								mPony.mAgent.enabled = true;
								// The pony's script and nav agent are re-enabled first, because
								// MoveToTask relies on them to walk the pony to the shelf again.
								MoveToTask("02");
							});
						
						break;
					}
				case "ToEnd":
					{
						PlayMagicEffect(false, delegate()
							{
								Destroy(mMagicEffect);
								
								mPony.enabled = true;
								mPony.mAgent.enabled = true;
								mCurrentTask = "None";
								mSceneCamera.tag = "MainCamera";
								mPaintCamera.tag = "Untagged";
								mPaintCamera.gameObject.SetActive(false);
								
								mCurrentTask = "ReturnStartPos";
								mPony.mDesRot = Quaternion.Euler(0, 180, 0);
								mPony.MoveToDestination(Vector3.up * 0.03f, false, 0.03f);
								MoveCamera(mCameraOriginTrans);
								
								Common.PlaySoundEffect("P005:017");
								Common.PlaySoundEffect("P005:018");
							});
						
						break;
					}
				default:
					{
						Debug.Log("Error Task!!!");
						break;
					}
			}
		}
	}
	
	protected void OnAniAction(string info)
	{
		Debug.Log("Call Action");
		switch(info)
		{
			case "Node_02_action":
				break;
		}
	}
	
	protected void OnPonyGoback()
	{
		mPony.PlayAnimation("choose_ok", WrapMode.Once);
	}
	#endregion
	
	protected override PageNumber GetPageNum()
	{
		return PageNumber.P005;
	}

	/// <summary>
	/// A snapshot is taken with the scene camera as MainCamera; OnNotifySnapshotAfter hands the tag
	/// back to the paint camera.
	/// </summary>
	protected override void OnNotifySnapshotBefore()
	{
		base.OnNotifySnapshotBefore();
		mSceneCamera.tag = "MainCamera";
		mPaintCamera.tag = "Untagged";
	}
	
	protected override void OnNotifySnapshotAfter()
	{
		base.OnNotifySnapshotAfter();
		
		mSceneCamera.tag = "Untagged";
		mPaintCamera.tag = "MainCamera";
	}
}
