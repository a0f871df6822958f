/*
 * Runs a three-stage pony mini game: the player taps timed buttons to jump hurdles, kicks thrown
 * haystacks onto landing spots, and swipes in the directions shown by rows of arrows. SuperAwake
 * builds every piece through Initialize. OnFinishLoading freezes the camera Animator and the
 * PonyRoot animation until the first tip panel is closed, and that close calls
 * SetGameState(JumpHurdle). Several sources drive each stage: animation events from
 * P006EventReceiver, collision callbacks from TriggerEvent, drag callbacks from DragObject and
 * completion events from P006Pony. Counters such as mkickTime, mTouchTime and mCurrFlyTime carry
 * progress between those callbacks, and the last fly round leads to the end scene and the reward
 * calculation.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Holoville.HOTween;
public class P006Scene : PMiniGame
{
  #region UI Interface
  /// <summary>
  /// Art is the 3D root searched for named anchors; UIRoot holds the jump buttons and is the parent
  /// for the finish particles.
  /// </summary>
  public GameObject Art, UIRoot;
  /// <summary>
  /// Atlas for the fly arrows: "arrow_03" is the idle sprite, "arrow_04" marks a matched swipe and
  /// "arrow_05" a wrong one.
  /// </summary>
  public UIAtlas GameUIAtlas;
  #endregion

  #region Data

  #region Public
  #endregion

  #region Protected
  /// <summary>
  /// mJumpBtn, mJumpHint and bClickedBtn are parallel lists of eight entries filled in
  /// InitJumpHurdle; slot id-1 belongs to the 1-based jump id used by the events.
  /// </summary>
  protected List<UIButton> mJumpBtn = new List<UIButton>();
  protected List<ParticleSystem> mJumpHint = new List<ParticleSystem>();
  /// <summary>
  /// Set true when button id is pressed; OnEventJumpPos and the hurdle trigger read it to decide
  /// success or a knocked-down hurdle.
  /// </summary>
  public List<bool> bClickedBtn = new List<bool>();
  /// <summary>
  /// The four spawn anchors a heap can be thrown from; EmitGrassheap picks one at random.
  /// </summary>
  protected List<GameObject> HaystackPos = new List<GameObject>();
  /// <summary>
  /// World positions copied once at init from six anchors and indexed by mkickTime, so only six
  /// distinct landing spots exist.
  /// </summary>
  protected List<Vector3> mGrassheapsPos = new List<Vector3>();
  /// <summary>
  /// ArrowDirIDs and ArrowSprs are per-round parallel lists; the codes are 1 up, 2 down, 3 right
  /// and 4 left, the same values OnFlyTouchEnd writes into DragObject.Tag.
  /// </summary>
  protected List<int> ArrowDirIDs = new List<int>();
  protected List<UISprite> ArrowSprs = new List<UISprite>();
  #endregion

  #region Private
  /// <summary>
  /// Collects each jump id announced through OnEventShowJumpBtn.
  /// </summary>
  private List<int> mClickID = new List<int>();

  /// <summary>
  /// Holds the last per-move drag delta, then is replaced at touch end by the whole swipe vector.
  /// </summary>
  private Vector2 mDelta = Vector2.zero;
  #endregion

  /// <summary>
  /// Number of arrows in the current fly round; 3 for the first round, then set by
  /// ShowNextRoundArrow.
  /// </summary>
  protected int mCurrArrowCount = 3;
  /// <summary>
  /// Forward force per spawn index 0..3, tunable in the inspector; spawn 3 also gets an upward part
  /// of 50 instead of 60.
  /// </summary>
  public float mForce01 = 350f, mForce02 = 350f, mForce03 = 350f, mForce04 = 350f;
  /// <summary>
  /// Mass given to every thrown heap; with the same force, a heavier heap accelerates less and
  /// lands shorter.
  /// </summary>
  public float mGrassMass = 1.2f;

  protected Vector2 mTouchPos = Vector2.zero;
  protected P006Pony mP006Pony;
  protected P006ProgressPanel mP006ProgressPanel;
  protected P006CountDownPanel mP006CountDownPanel;
  protected P006TipPanel mP006TipPanel;
  protected UISprite mFinger;
  #region Part01 Jump Hurdle
  protected TriggerEvent mTriggerFence;
  protected GameObject
  PonyPos001,
  CamPos001;
  protected Animator mCamAnimator;
  protected GameObject PonyRoot;

  /// <summary>
  /// 1-based id of the hurdle last reported by OnEventJumpPos; the hurdle trigger uses it to look
  /// up bClickedBtn.
  /// </summary>
  protected int mCurrBtnID;
  #endregion

  #region Part02 Kick Grassheap
  protected GameObject
  PonyPos002,
  CamPos002,
  CurrHeap;
  protected DragObject mDragGrassheap;
  protected ThrowObj mCurrThrow;
  protected TriggerEvent mHeapTrigger;

  /// <summary>
  /// Flight time returned by ThrowObj.Launch; it times both the rotation tween and the arrival
  /// check.
  /// </summary>
  protected float mThrowTime;
  /// <summary>
  /// Number of kicks that have landed; it is also the index of the next landing spot in
  /// mGrassheapsPos.
  /// </summary>
  protected int mkickTime;
  #endregion

  #region Part03 Fly
  protected GameObject
  PonyPos003,
  CamPos003;
  protected DragObject mDragFly;
  protected P006ArrowPanel mP006ArrowPanel;

  /// <summary>
  /// Number of fly rounds already completed, 0 during the first round.
  /// </summary>
  protected int mCurrFlyTime;
  #endregion

  public delegate void OnEventPony();
  /// <summary>
  /// Each delegate is checked for null before it is raised, so having no listener is allowed.
  /// </summary>
  public OnEventPony OnEventClickJumpBtn, OnEventClickScreen;
  public OnEventPony OnEventScreenFadeOver;

  public OnEventPony OnEventFlyMiss;
  public OnEventPony OnEventFlySuccess;
  public OnEventPony OnEventHeapSuccess;
  public OnEventPony OnEventJumpSuceess, OnEventJumpFailure;

  public delegate void OnEventMove(DragObject sender);
  /// <summary>
  /// Raised once per finished swipe for its dominant direction, before sender.Tag is written.
  /// </summary>
  public OnEventMove
  OnFlyMoveUp,
  OnFlyMoveDown,
  OnFlyMoveRight,
  OnFlyMoveLeft;

  protected GameObject
  CamEndPos,
  PonyEndPos;
  protected P006EvalutePopup mP006EvalutePopup;
  #endregion

  #region GameState
  /// <summary>
  /// The current stage, recorded by SetGameState after its switch has run.
  /// </summary>
  protected enum GameState
  {
    JumpHurdle,
    Grassheap,
    Fly,
  }
  protected GameState mGameState;
  #endregion

  #region Members
  /// <summary>
  /// bCollisionedGround is true from a heap's first ground hit until it is destroyed. bKickSuccess
  /// is true from a kick until arrival. bClicked marks the 0.5 s kick window after a touch. bMoved
  /// records whether the finger moved during the current fly drag.
  /// </summary>
  private bool bCollisionedGround, bKickSuccess, bClicked, bMoved;
  /// <summary>
  /// Spawn index 0..3 of the heap currently in the air.
  /// </summary>
  private int mCurrGrassIndex;
  /// <summary>
  /// Index into ArrowDirIDs of the arrow the next swipe must match.
  /// </summary>
  private int mTouchTime;
  #endregion

  #region Execution
  protected override void SuperAwake()
  {
    base.SuperAwake();
    Initialize();
  }
  protected override void SuperStart()
  {
    base.SuperStart();
  }
  /// <summary>
  /// 加载完成后执行初始化
  /// </summary>
  protected override void OnFinishLoading()
  {
    base.OnFinishLoading();
    // mCamAnimator is assigned only here, and SetGameState and GrassheapBegin use it, so stages
    // can only start after loading finishes.
    mCamAnimator = Camera.main.GetComponent<Animator>();
    mCamAnimator.enabled = false;
    // Keeps the pony still until SetGameState(JumpHurdle) plays CH_01_Animation.
    PonyRoot.GetComponent<Animation>().Stop();
  }
  protected override void SuperDestroy()
  {
    base.SuperDestroy();

  }
  #endregion
  #region Method
  /// <summary>
  /// Order matters: InitPony must run before InitJumpHurdle, which reads PonyRoot and mP006Pony.
  /// InitJumpTip shows the first panel, and closing it starts play.
  /// </summary>
  protected void Initialize()
  {
    InitPony();
    InitJumpHurdle();
    InitHaystack();
    InitFly();
    InitProgressPanel();
    InitCountDownPanel();
    InitEffect();
    InitPos();
    InitEvalutePopup();
    InitEndScene();
    InitJumpTip();
    InitFinger();
  }
  #region Init

  /// <summary>
  /// 初始化手指
  /// </summary>
  protected void InitFinger()
  {
    mFinger = GameObject.Find("Finger").GetComponent<UISprite>();
    // Invisible until ShowFinger fades it in during the first fly round.
    mFinger.alpha = 0;
  }
  /// <summary>
  /// 初始化Jump的提示菜单
  /// </summary>
  protected void InitJumpTip()
  {
    // Each Init*Tip method replaces mP006TipPanel with a newly generated panel, and the close
    // handlers read that field, so they act on the latest tip.
    mP006TipPanel = P006TipPanel.Generate("TipJump");
    mP006TipPanel.Init();
    mP006TipPanel.Show(null);
    mP006TipPanel.mBtnClose.onClick.Add(new EventDelegate(OnClickTipJumpClose));
  }
  protected void InitKickTip()
  {
    mP006TipPanel = P006TipPanel.Generate("TipKick");
    mP006TipPanel.Init();
    mP006TipPanel.Show(null);
    mP006TipPanel.mBtnClose.onClick.Add(new EventDelegate(OnClickTipKickClose));
  }
  protected void InitFlyTip()
  {
    mP006TipPanel = P006TipPanel.Generate("TipFly");
    mP006TipPanel.Init();
    mP006TipPanel.Show(null);
    mP006TipPanel.mBtnClose.onClick.Add(new EventDelegate(OnClickTipFlyClose));
  }
  /// <summary>
  /// 初始化总结菜单
  /// </summary>
  protected void InitEvalutePopup()
  {
    mP006EvalutePopup = P006EvalutePopup.Generate();
  }

  /// <summary>
  /// 初始化进度框
  /// </summary>
  protected void InitProgressPanel()
  {
    mP006ProgressPanel = P006ProgressPanel.Generate();
    mP006ProgressPanel.Init();
  }
  /// <summary>
  /// 初始化倒计时框
  /// </summary>
  protected void InitCountDownPanel()
  {
    mP006CountDownPanel = P006CountDownPanel.Generate();
    mP006CountDownPanel.Init();
  }
  /// <summary>
  /// 初始化小马
  /// </summary>
  protected void InitPony()
  {
    PonyRoot = WJUtils.FindGameObjectByNameInAllChildren(Art, "PonyRoot");
    PonyPos001 = WJUtils.FindGameObjectByNameInAllChildren(Art, "PonyPos001");
    PonyPos002 = WJUtils.FindGameObjectByNameInAllChildren(Art, "PonyPos002");
    PonyPos003 = WJUtils.FindGameObjectByNameInAllChildren(Art, "PonyPos003");

    CamPos001 = WJUtils.FindGameObjectByNameInAllChildren(Art, "CamPos001");
    CamPos002 = WJUtils.FindGameObjectByNameInAllChildren(Art, "CamPos002");
    CamPos003 = WJUtils.FindGameObjectByNameInAllChildren(Art, "CamPos003");

    // Creates the pony chosen in GameManager under PonyRoot; the Entity added to PonyRoot later
    // plays clips and raises OnAnimationCompleted.
    mP006Pony = P006Pony.Create(Singleton<GameManager>.Instance.SelectPonyKey, PonyRoot);
    PonyRoot.AddComponent<Entity>();
    mP006Pony.P006Scene_ = this;
    mP006Pony.Init();
    mP006Pony.gameObject.AddComponent<BoxCollider>();
    mP006Pony.GetComponent<BoxCollider>().center = new Vector3(0, 0.8f, 0);
    mP006Pony.OnEventSpcCompleted += OnEventSpcCompleted;
    mP006Pony.OnEventMissCompleted += OnEventMissCompleted;
    mP006Pony.OnEventSuccessCompleted += OnEventSuccessCompleted;
    // The collider stays off until OnEventJumpPos turns it on, so the hurdle trigger cannot fire
    // before mCurrBtnID holds a valid id.
    mP006Pony.collider.enabled = false;

    //木桩类碰撞检测
    mP006Pony.gameObject.AddComponent<TriggerEvent>().OnEventTriggerEnter += OnEventHurdlesTriggerEnter;
    // A kinematic Rigidbody lets Unity report trigger contacts while the pony is moved by
    // animation rather than by physics.
    mP006Pony.gameObject.AddComponent<Rigidbody>().isKinematic = true;
  }
  /// <summary>
  /// 初始化跳跃区域
  /// </summary>
  protected void InitJumpHurdle()
  {
    // The receiver on PonyRoot passes string parameters: a jump id, or "JumpOver" for OnEventJump.
    PonyRoot.GetComponent<P006EventReceiver>().OnEventJump += OnEventJumpPos;
    PonyRoot.GetComponent<P006EventReceiver>().OnEventShowJumpBtn += OnEventShowJumpBtn;
    PonyRoot.GetComponent<P006EventReceiver>().BehaviourTarget = mP006Pony.gameObject;
    mP006Pony.transform.localPosition = Vector3.zero;

    // "JumpBtn0" + i gives JumpBtn01..JumpBtn08, and list slot i-1 holds button i; the names only
    // work this way for ids up to 9.
    for (int i = 1; i <= 8; i++)
    {
      mJumpBtn.Add(WJUtils.FindGameObjectByNameInAllChildren(UIRoot, "JumpBtn0" + i).GetComponent<UIButton>());
      mJumpBtn[i - 1].gameObject.SetActive(false);

      mJumpHint.Add(WJUtils.FindGameObjectByNameInAllChildren(mJumpBtn[i - 1].gameObject, "JumpHint").GetComponent<ParticleSystem>());
      mJumpHint[i - 1].Stop();
      bClickedBtn.Add(false);
    }

    // One handler per button because each one writes its own bClickedBtn slot and hides its own
    // button.
    mJumpBtn[0].onClick.Add(new EventDelegate(OnClickJumpBtn01));
    mJumpBtn[1].onClick.Add(new EventDelegate(OnClickJumpBtn02));
    mJumpBtn[2].onClick.Add(new EventDelegate(OnClickJumpBtn03));
    mJumpBtn[3].onClick.Add(new EventDelegate(OnClickJumpBtn04));
    mJumpBtn[4].onClick.Add(new EventDelegate(OnClickJumpBtn05));
    mJumpBtn[5].onClick.Add(new EventDelegate(OnClickJumpBtn06));
    mJumpBtn[6].onClick.Add(new EventDelegate(OnClickJumpBtn07));
    mJumpBtn[7].onClick.Add(new EventDelegate(OnClickJumpBtn08));

  }
  /// <summary>
  /// 初始化草堆
  /// </summary>
  protected void InitHaystack()
  {
    GameObject haystackPosParent = WJUtils.FindGameObjectByNameInAllChildren(Art, "HaystackPos");

    for (int i = 1; i <= 4; i++)
    {
      HaystackPos.Add(WJUtils.FindGameObjectByNameInAllChildren(haystackPosParent, "P0" + i));
    }

    mDragGrassheap = WJUtils.FindGameObjectByNameInAllChildren(Art, "DragGrassheap").GetComponent<DragObject>();
    mDragGrassheap.OnTouchBegin += OnGrassheapTouchBegin;
    mDragGrassheap.OnTouchEnd += OnGrassheapTouchEnd;
    // Hidden until SetDragGrassheapEnable(true) is called, so heaps cannot be touched during the
    // hurdle stage.
    SetDragGrassheapEnable(false);

    GameObject HeapPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "HeapPos");
    // Six landing spots named P01..P06 under HeapPos, in kick order.
    for (int i = 1; i <= 6; i++)
    {
      mGrassheapsPos.Add(WJUtils.FindGameObjectByNameInAllChildren(HeapPos, "P0" + i).transform.position);
    }
  }
  /// <summary>
  /// 初始化飞行
  /// </summary>
  protected void InitFly()
  {
    mDragFly = WJUtils.FindGameObjectByNameInAllChildren(Art, "DragFly").GetComponent<DragObject>();
    mDragFly.OnTouchBegin += OnFlyTouchBegin;
    mDragFly.OnMoving += OnFlyMoving;
    mDragFly.OnTouchEnd += OnFlyTouchEnd;
    // The fly drag surface stays off until a round's arrows and target are shown.
    SetDragFlyEnable(false);

    // The arrow panel is created now; arrows are added to it per round by InitArrow.
    mP006ArrowPanel = P006ArrowPanel.Generate();
    mP006ArrowPanel.Init();
  }
  /// <summary>
  /// 初始化结束场景
  /// </summary>
  protected void InitEndScene()
  {
    CamEndPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "CamEndPos");
    PonyEndPos = WJUtils.FindGameObjectByNameInAllChildren(Art, "PonyEndPos");
  }
  /// <summary>
  /// 初始化特效
  /// </summary>
  protected void InitEffect()
  {

  }
  /// <summary>
  /// 初始化位置
  /// </summary>
  protected void InitPos()
  {

  }
  #endregion

  /// <summary>
  /// 显示小手
  /// </summary>
  /// <param name="start">Start.</param>
  /// <param name="end">End.</param>
  protected void ShowFinger(Vector2 start, Vector2 end)
  {
    mFinger.transform.localPosition = start;
    // Both tweens carry mFinger as their id, so the single Kill in HideFinger stops the fade-in
    // and the endless start-to-end loop, which restarts every 1 s.
    DOTween.To(() => mFinger.alpha, (a) => mFinger.alpha = a, 1, 0.3f).SetId(mFinger);
    DOTween.To(() => mFinger.transform.localPosition, (pos) => mFinger.transform.localPosition = pos, end, 1).SetLoops(-1, LoopType.Restart).SetId(mFinger);
  }
  /// <summary>
  /// 关闭小手
  /// </summary>
  protected void HideFinger()
  {
    DOTween.Kill(mFinger);
    // Kills both finger tweens, then fades the finger out over 0.3 s.
    DOTween.To(() => mFinger.alpha, (a) => mFinger.alpha = a, 0, 0.3f);
  }

  /// <summary>
  /// Jump Tip关闭时执行
  /// </summary>
  protected void OnClickTipJumpClose()
  {
    // The JumpHurdle stage starts only after the tip's hide animation completes.
    mP006TipPanel.Hide(() =>
    {
      SetGameState(GameState.JumpHurdle);
    });
  }
  /// <summary>
  /// Kick Tip关闭时执行
  /// </summary>
  protected void OnClickTipKickClose()
  {
    mP006TipPanel.Hide(() =>
    {
      // After the kick tip closes, listeners are told that the screen is ready, and the countdown
      // and progress panels come back.
      if (OnEventScreenFadeOver != null)
      {
        OnEventScreenFadeOver();
      }
      mP006CountDownPanel.Show();
      mP006ProgressPanel.Show(() => { });
    });
  }
  /// <summary>
  /// Fly Tip关闭时执行
  /// </summary>
  protected void OnClickTipFlyClose()
  {
    // Only hides the panel; the first fly round is started by OnEventSpcCompleted instead.
    mP006TipPanel.Hide(() =>
    {
    });
  }

  /// <summary>
  /// Part01 - 展示跳跃按钮
  /// </summary>
  /// <param name="param">Parameter.</param>
  protected void OnEventShowJumpBtn(string param)
  {
    // param must be an integer string from 1 to 8; int.Parse throws on anything else.
    int JumpID = int.Parse(param);
    Debug.Log("栅栏ID+" + param);

    mClickID.Add(JumpID);
    ShowJumpBtn(JumpID);


  }
  /// <summary>
  /// Part01 - 跳跃位置检测
  /// </summary>
  /// <param name="param">Parameter.</param>
  protected void OnEventJumpPos(string param)
  {
    // The first jump-position event enables the pony collider so hurdle contacts start being
    // reported.
    mP006Pony.collider.enabled = true;
    // "JumpOver" ends the hurdle course and switches to the haystack stage.
    if (param == "JumpOver")
    {
      SetGameState(GameState.Grassheap);
    }
    else
    {
      int JumpPos = int.Parse(param);
      mCurrBtnID = JumpPos;
      // Success only if the button for this hurdle was pressed before the pony reached it; a
      // failure calls PlusCount(3) on the countdown panel.
      if (bClickedBtn[JumpPos - 1])
      {
        Common.PlaySoundEffect("P006:005");
        if (OnEventJumpSuceess != null)
        {
          OnEventJumpSuceess();
        }
      }
      else
      {
        Common.PlaySoundEffect("P006:006_1");
        mP006CountDownPanel.PlusCount(3);
        if (OnEventJumpFailure != null)
        {
          OnEventJumpFailure();
        }
      }

      // Hurdle 8 is the last one, so the finish particles play whatever the outcome was.
      if (JumpPos == 8)
      {
        WJUtils.InstantiatePrefab("Particles/TrainFinish/TrainFinish", UIRoot, true);
      }
    }
  }

	/// <summary>
	/// One-shot handler that only unsubscribes itself from the Entity.
	/// </summary>
	protected void OnPonyAnimCompleted()
	{
    PonyRoot.GetComponent<Entity>().OnAnimationCompleted -= OnPonyAnimCompleted;
	}

  #region JumpBtn
  /// <summary>
  /// Part01 - 展示跳跃按钮
  /// </summary>
  /// <param name="id">Identifier.</param>
  public void ShowJumpBtn(int id)
  {
    //  显示按钮
    mJumpBtn[id - 1].gameObject.SetActive(true);
    // The button pops from scale 0.1 to 1 in 0.5 s; its OnComplete queues a hide with a 1 s delay
    // and a 0.5 s shrink, so an unpressed button is gone about 2 s after it appears.
    mJumpBtn[id - 1].transform.localScale = Vector3.one * 0.1f;
    mJumpBtn[id - 1].collider.enabled = true;
    mJumpHint[id - 1].Play();
    // Kills any tween still on this button so showing it again restarts the pop cleanly.
    HOTween.Kill(mJumpBtn[id - 1].transform);
    TweenParms tm = new TweenParms();
    tm.Prop("localScale", Vector3.one);
    tm.Ease(EaseType.EaseInOutBack);
    tm.OnComplete(() =>
    {
      HideJumpBtn(id, 1f);
    });
    HOTween.To(mJumpBtn[id - 1].transform, 0.5f, tm);

  }
  /// <summary>
  /// Part01-隐藏跳跃按钮
  /// </summary>
  /// <param name="id">Identifier.</param>
  public void HideJumpBtn(int id, float delay)
  {
    // This sound plays on every hide, both for the timeout and for a click.
    Common.PlaySoundEffect("P006:004");
    mJumpHint[id - 1].Stop();
    // On a click, this Kill removes the pending delayed hide, so the click's immediate shrink
    // replaces it.
    HOTween.Kill(mJumpBtn[id - 1].transform);
    TweenParms tm = new TweenParms();
    tm.Delay(delay);
    tm.Prop("localScale", Vector3.one * 0.01f);
    tm.Ease(EaseType.EaseInOutBack);
    tm.OnComplete(() =>
    {
      // The button is deactivated only after the shrink has finished.
      mJumpBtn[id - 1].gameObject.SetActive(false);
    });
    HOTween.To(mJumpBtn[id - 1].transform, 0.5f, tm);
  }
  /// <summary>
  /// 跳跃按钮1
  /// </summary>
  protected void OnClickJumpBtn01()
  {
    // Records the press, shrinks the button at once and disables its collider so a second tap
    // during the shrink does nothing.
    Common.PlaySoundEffect("P006:003");
    bClickedBtn[0] = true;

    HideJumpBtn(1, 0f);
    Debug.Log("JumpBtnClicked");
    mJumpBtn[0].collider.enabled = false;
  }
  /// <summary>
  /// 跳跃按钮2
  /// </summary>
  protected void OnClickJumpBtn02()
  {
    Common.PlaySoundEffect("P006:003");
    bClickedBtn[1] = true;
    HideJumpBtn(2, 0f);
    Debug.Log("JumpBtnClicked");
    mJumpBtn[1].collider.enabled = false;
  }
  /// <summary>
  /// 跳跃按钮3
  /// </summary>
  protected void OnClickJumpBtn03()
  {
    Common.PlaySoundEffect("P006:003");
    bClickedBtn[2] = true;
    HideJumpBtn(3, 0f);
    Debug.Log("JumpBtnClicked");
    mJumpBtn[2].collider.enabled = false;
  }
  /// <summary>
  /// 跳跃按钮4
  /// </summary>
  protected void OnClickJumpBtn04()
  {
    Common.PlaySoundEffect("P006:003");
    bClickedBtn[3] = true;
    HideJumpBtn(4, 0f);
    Debug.Log("JumpBtnClicked");
    mJumpBtn[3].collider.enabled = false;
  }
  /// <summary>
  /// 跳跃按钮5
  /// </summary>
  protected void OnClickJumpBtn05()
  {
    Common.PlaySoundEffect("P006:003");
    bClickedBtn[4] = true;
    HideJumpBtn(5, 0f);
    Debug.Log("JumpBtnClicked");
    mJumpBtn[4].collider.enabled = false;
  }
  /// <summary>
  /// 跳跃按钮6
  /// </summary>
  protected void OnClickJumpBtn06()
  {
    Common.PlaySoundEffect("P006:003");
    bClickedBtn[5] = true;
    HideJumpBtn(6, 0f);
    Debug.Log("JumpBtnClicked");
    mJumpBtn[5].collider.enabled = false;
  }
  /// <summary>
  /// 跳跃按钮7
  /// </summary>
  protected void OnClickJumpBtn07()
  {
    Common.PlaySoundEffect("P006:003");
    bClickedBtn[6] = true;
    HideJumpBtn(7, 0f);
    Debug.Log("JumpBtnClicked");
    mJumpBtn[6].collider.enabled = false;
  }
  /// <summary>
  /// 跳跃按钮8
  /// </summary>
  protected void OnClickJumpBtn08()
  {
    Common.PlaySoundEffect("P006:003");
    bClickedBtn[7] = true;
    HideJumpBtn(8, 0f);
    Debug.Log("JumpBtnClicked");
    mJumpBtn[7].collider.enabled = false;
  }
  #endregion
  /// <summary>
  /// Part01 - 小马与木桩的碰撞事件
  /// </summary>
  /// <param name="col">Col.</param>
  protected void OnEventHurdlesTriggerEnter(Collider col)
  {
    // If the current hurdle's button was never pressed, the pony knocks it down.
    if (!bClickedBtn[mCurrBtnID - 1])
    {
      Common.PlaySoundEffect("P006:002");
      // The collided object must have a child named PR_Hurdle_B_01; that child becomes a physics
      // body.
      GameObject hurdle = col.gameObject.transform.FindChild("PR_Hurdle_B_01").gameObject;
      hurdle.AddComponent<Rigidbody>();
      // Unity only allows non-kinematic rigidbodies on convex mesh colliders, hence convex = true.
      hurdle.AddComponent<MeshCollider>().convex = true;
      // A push of -300 on the hurdle's local z axis tips it over backwards.
      hurdle.rigidbody.AddRelativeForce(0, 0, -300);

      // The TipMiss prefab is parented to the hurdle, starting 0.5 above its origin.
      GameObject miss = WJUtils.InstantiatePrefab("Entities/Other/Prefab/TipMiss", col.gameObject, true);
      GameObject tip = miss.transform.FindChild("TipMiss01").gameObject;
      miss.transform.localPosition = new Vector3(0, 0.5f, 0);
      ShowTipMiss(miss, tip);
    }
  }
  /// <summary>
  /// 展示TipMiss事件
  /// </summary>
  /// <param name="miss">Miss.</param>
  /// <param name="tip">Tip.</param>
  protected void ShowTipMiss(GameObject miss, GameObject tip)
  {
    // Over 3 s the miss tip rises to y 1.7 while its material fades to alpha 0.
    HOTween.Kill(miss.transform);
    TweenParms tm1 = new TweenParms();
    tm1.Prop("localPosition", new Vector3(0, 1.7f, 0));
    tm1.Ease(EaseType.EaseOutBack);
    tm1.OnComplete(() =>
    {
    });
    HOTween.To(miss.transform, 3f, tm1);

    TweenParms tm2 = new TweenParms();

    HOTween.Kill(tip.transform.renderer.material);
    tm2.Prop("color", new Color(1, 1, 1, 0));
    tm2.Ease(EaseType.EaseOutBack);
    tm2.OnComplete(() =>
    {
    });
    HOTween.To(tip.transform.renderer.material, 3f, tm2);
  }
  #region Emitting

  /// <summary>
  /// 开始投掷草堆
  /// </summary>
  /// <param name="delay">Delay.</param>
  public void StartEmitGrasseap(float delay = 0f)
  {
    // Invoke and CancelInvoke find the method by name, so EmitGrassheap must keep that name.
    Invoke("EmitGrassheap", delay);
  }
  /// <summary>
  /// 终止投掷草堆
  /// </summary>
  public void StopEmitGrassheap()
  {
    // Only cancels a pending scheduled throw; a heap already in the air keeps flying.
    CancelInvoke("EmitGrassheap");
  }
  /// <summary>
  /// 投掷草堆
  /// </summary>
  protected void EmitGrassheap()
  {
    // Random.Range with ints excludes the upper bound, giving 0..3, one value per HaystackPos
    // anchor.
    mCurrGrassIndex = UnityEngine.Random.Range(0, 4);
    WaitForEmitGrassheap();
  }
  /// <summary>
  /// 等待投掷草堆
  /// </summary>
  protected void WaitForEmitGrassheap()
  {
    // CurrHeap always points at the newest heap, and every callback below acts on it.
    CurrHeap = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_Haystack", HaystackPos[mCurrGrassIndex], true);
    GameObject effect = WJUtils.InstantiatePrefab("Particles/KickHint/KickHint", CurrHeap, true);
    ParticleSystem kickHint = effect.GetComponent<ParticleSystem>();
    kickHint.gameObject.AddComponent<AutoDestructParticleSystem>();

    Rigidbody rig = CurrHeap.AddComponent<Rigidbody>();
    // Convex again because the heap gets a non-kinematic Rigidbody.
    CurrHeap.AddComponent<MeshCollider>().convex = true;
    rig.mass = mGrassMass;
    // Each spawn uses its own forward force from mForce01..mForce04.
    switch (mCurrGrassIndex)
    {
      case 0:
        rig.AddRelativeForce(mForce01, 60, 0, ForceMode.Force);
        break;
      case 1:
        rig.AddRelativeForce(mForce02, 60, 0, ForceMode.Force);
        break;
      case 2:
        rig.AddRelativeForce(mForce03, 60, 0, ForceMode.Force);
        break;
      case 3:
        rig.AddRelativeForce(mForce04, 50, 0, ForceMode.Force);
        break;
    }
    // Adds a random spin of -90..89 degrees on each axis.
    CurrHeap.transform.localEulerAngles += new Vector3(UnityEngine.Random.Range(-90, 90), UnityEngine.Random.Range(-90, 90), UnityEngine.Random.Range(-90, 90));

    // ThrowObj is only used after a kick, to Launch the heap; TriggerEvent reports its collisions.
    mCurrThrow = CurrHeap.AddComponent<ThrowObj>();
    mHeapTrigger = CurrHeap.AddComponent<TriggerEvent>();
    mHeapTrigger.OnEventCollisionEnter += OnEventHeapCollisionEnter;
    Common.PlaySoundEffect("P006:009");


  }

  /// <summary>
  /// Public entry point into the fly stage.
  /// </summary>
  public void GotoFly()
  {
    SetGameState(GameState.Fly);
  }
  #endregion
  /// <summary>
  /// 小马接到草堆后执行事件
  /// </summary>
  /// <param name="col">Col.</param>
  protected void OnEventHeapCollisionEnter(Collision col)
  {
    // This sound plays on every contact, including ground bounces.
    Common.PlaySoundEffect("P006:010");
    // The first ground hit before any kick starts the fade-out. bCollisionedGround is set right
    // after the tween starts, so later bounces are ignored.
    if (col.collider.name == "Ground" && !bCollisionedGround)
    {
      if (bKickSuccess)
      {
        return;
      }
      // A Unity object compares false once destroyed, so an old heap's tweens are only killed if
      // it still exists.
      if ((bool)CurrHeap)
      {
        HOTween.Kill(CurrHeap.transform);
      }
      TweenParms tm = new TweenParms();
      // Waits 0.5 s, fades alpha to 0 over 0.5 s, then destroys the heap, clears the flag and
      // throws the next one.
      tm.Delay(0.5f);
      tm.Prop("color", new Color(1, 1, 1, 0));
      tm.Ease(EaseType.Linear);
      tm.OnComplete(() =>
      {

        Destroy(CurrHeap);
        bCollisionedGround = false;
        EmitGrassheap();
      });
      HOTween.To(CurrHeap.transform.renderer.material, 0.5f, tm);
      bCollisionedGround = true;
    }
    // A kick needs a foot collider whose name starts with location_shoes_03, a heap not yet on the
    // ground or kicked, and a touch in the last 0.5 s.
    if (col.collider.name.StartsWith("location_shoes_03") && !bCollisionedGround && !bKickSuccess && bClicked)
    {
      if (bCollisionedGround)
      {
        return;
      }
      // Removing the collider and Rigidbody takes the heap out of physics so the Launch path alone
      // moves it.
      Destroy(CurrHeap.GetComponent<Collider>());
      mP006ProgressPanel.AddGame02Progress();
      Destroy(CurrHeap.GetComponent<Rigidbody>());
      CurrHeap.transform.parent = Art.transform;
      // The target is the next landing spot plus a small random offset: x 0..0.09 and z
      // -0.15..-0.01, for example (+0.04, 0, -0.07).
      mThrowTime = mCurrThrow.Launch(null, mGrassheapsPos[mkickTime] + new Vector3(UnityEngine.Random.Range(0, 10) / 100f, 0, UnityEngine.Random.Range(-15, 0) / 100f), 1, 3f);
      // The arrival check runs 0.6 s after the flight time has passed.
      Invoke("WaitForGrassheapArrivied", mThrowTime + 0.6f);
      HOTween.Kill(CurrHeap.transform);
      TweenParms tm = new TweenParms();
      // The rotation eases to zero over the flight time, then a 0.3 s tween settles the heap on
      // the exact spot without the offset.
      tm.Prop("localRotation", Vector3.zero);
      tm.OnComplete(() =>
      {
        HOTween.Kill(CurrHeap.transform);
        HOTween.To(CurrHeap.transform, 0.3f, "position", mGrassheapsPos[mkickTime]);
      });
      HOTween.To(CurrHeap.transform, mThrowTime, tm);
      WJUtils.InstantiatePrefab("Particles/HitPerfect/HitPerfect", CurrHeap, true);
      bKickSuccess = true;
      Common.PlaySoundEffect("P006:011");
    }
  }
  /// <summary>
  /// 使草堆拖拽可用与否
  /// </summary>
  /// <param name="bEbable">If set to <c>true</c> b ebable.</param>
  public void SetDragGrassheapEnable(bool bEbable)
  {
    // A deactivated drag object receives no touches.
    mDragGrassheap.gameObject.SetActive(bEbable);
  }
  /// <summary>
  /// 拖拽草堆开始
  /// </summary>
  /// <param name="sender">Sender.</param>
  protected bool OnGrassheapTouchBegin(DragObject sender)
  {
    // The screen-click event fires on every touch, even one that is then ignored.
    if (OnEventClickScreen != null)
    {
      OnEventClickScreen();
    }
    // No kick window opens while a grounded heap is fading out.
    if (bCollisionedGround)
    {
      return false;

    }
    bClicked = true;
    // Opens a 0.5 s window in which a foot contact counts as a kick.
    Invoke("WaitForDisnable", 0.5f);
    return false;
  }

  /// <summary>
  /// 等待拖拽失效
  /// </summary>
  protected void WaitForDisnable()
  {
    bClicked = false;
  }
  /// <summary>
  /// 拖拽草堆结束
  /// </summary>
  /// <param name="sender">Sender.</param>
  protected bool OnGrassheapTouchEnd(DragObject sender)
  {
    return false;
  }

  /// <summary>
  /// 等待草堆到达
  /// </summary>
  protected void WaitForGrassheapArrivied()
  {
    // The ThrowObj is removed once the heap has landed.
    Destroy(CurrHeap.GetComponent<ThrowObj>());
    mkickTime++;
    bKickSuccess = false;
    // The stage ends when mkickTime reaches sHeapTime; for example, with 5, the fifth arrival
    // stops throwing. sHeapTime must stay at or below the six landing spots.
    if (mkickTime == mP006ProgressPanel.sHeapTime)
    {
      Common.PlaySoundEffect("P006:013");
      Common.PlaySoundEffect("P006:014");
      StopEmitGrassheap();
      if (OnEventHeapSuccess != null)
      {
        OnEventHeapSuccess();
      }
      mP006CountDownPanel.Hide();
      WJUtils.InstantiatePrefab("Particles/TrainFinish/TrainFinish", UIRoot, true);
    }
    else
    {
      // Otherwise the next heap is thrown at once.
      EmitGrassheap();
		}
  }
  /// <summary>
  /// 拖拽Fly事件开始
  /// </summary>
  /// <param name="sender">Sender.</param>
  protected bool OnFlyTouchBegin(DragObject sender)
  {
    // Reset for each gesture so a plain tap is not read as a swipe.
    bMoved = false;
    mTouchPos = UICamera.currentTouch.pos;
    return false;
  }
  /// <summary>
  /// 拖拽Fly事件中
  /// </summary>
  /// <param name="sender">Sender.</param>
  /// <param name="delta">Delta.</param>
  protected bool OnFlyMoving(DragObject sender, Vector2 delta)
  {
    bMoved = true;
    mDelta = delta;
    return false;
  }
  /// <summary>
  /// 拖拽Fly事件结束
  /// </summary>
  /// <param name="sender">Sender.</param>
  protected bool OnFlyTouchEnd(DragObject sender)
  {
    if (bMoved)
    {
      // The swipe is judged from the start and end points, not from the last move delta.
      mDelta = UICamera.currentTouch.pos - mTouchPos;

      // Ties go to the horizontal branch. Example: from (100,100) to (160,130), dx 60 beats dy 30,
      // so the swipe is Right with Tag 3.
      if (Mathf.Abs(mDelta.y) > Mathf.Abs(mDelta.x))
      {
        if (mDelta.y > 0)
        {
          if (OnFlyMoveUp != null)
          {
            OnFlyMoveUp(sender);
          }
          // These Tag values match the ArrowDirIDs codes that MoveFlyArrow compares against.
          sender.Tag = 1;
          Debug.Log("Move Up!!");
        }
        else
        {
          if (OnFlyMoveDown != null)
          {
            OnFlyMoveDown(sender);
          }
          sender.Tag = 2;
          Debug.Log("Move Down!!");
        }
      }
      else
      {
        if (mDelta.x > 0)
        {
          if (OnFlyMoveRight != null)
          {
            OnFlyMoveRight(sender);
          }
          sender.Tag = 3;
          Debug.Log("Move Right!!");
        }
        else
        {
          if (OnFlyMoveLeft != null)
          {
            OnFlyMoveLeft(sender);
          }
          sender.Tag = 4;
          Debug.Log("Move Left!!");
        }
      }
      MoveFlyArrow(sender);
    }
    return false;
  }
  /// <summary>
  /// 拖动Fly，箭头移动
  /// </summary>
  /// <param name="sender">Sender.</param>
  protected void MoveFlyArrow(DragObject sender)
  {
    // Compares this swipe's direction code with the arrow expected at mTouchTime.
    if (ArrowDirIDs[mTouchTime] == sender.Tag)
    {
      HideFinger();
      // On the last arrow the target is hidden; otherwise it slides to the next arrow over 0.3 s.
      if (mTouchTime == ArrowSprs.Count - 1)
      {
        mP006ArrowPanel.HideTarget();
      }
      else
      {
        HOTween.Kill(mP006ArrowPanel.mTargetSpr.transform);
        HOTween.To(mP006ArrowPanel.mTargetSpr.transform, 0.3f, "localPosition", ArrowSprs[mTouchTime + 1].transform.localPosition);
      }
      Common.PlaySoundEffect("P006:016");
      ArrowSprs[mTouchTime].spriteName = "arrow_04";

    }
    else
    {
      // On a wrong swipe, drag is disabled and the round resumes only through
      // OnEventMissCompleted.
      Common.PlaySoundEffect("P006:017");
      Common.PlaySoundEffect("P006:018");
      if (OnEventFlyMiss != null)
      {
        OnEventFlyMiss();
      }
      SetDragFlyEnable(false);
      ArrowSprs[mTouchTime].spriteName = "arrow_05";
      return;
    }
    // The round is complete when the matched arrow is the last one. mTouchTime is not advanced
    // here, so ShowNextRoundArrow reads the last arrow.
    if (mTouchTime == mCurrArrowCount - 1)
    {
      SetDragFlyEnable(false);
      PonyRoot.GetComponent<Entity>().OnAnimationCompleted += OnFlySuccessAniCompleted;
			// Plays one of the clips FlyAni_01..FlyAni_05, since the int upper bound 6 is
			// excluded.
			PonyRoot.GetComponent<Entity>().PlayAnimation("FlyAni_0" + (UnityEngine.Random.Range(1, 6)).ToString(), 0.15f, 1f);
      mP006ProgressPanel.AddGame03Progress();

      // mCurrFlyTime still counts only earlier rounds, so this extra sound starts from the fourth
      // round.
      if (mCurrFlyTime >= 3)
      {
        Common.PlaySoundEffect("P006:019");
      }
    }
    else
    {
      mTouchTime++;
    }
  }
  /// <summary>
  /// 飞行成果后执行
  /// </summary>
  protected void OnFlySuccessAniCompleted()
  {
    // One-shot: it unsubscribes before raising the success event.
    PonyRoot.GetComponent<Entity>().OnAnimationCompleted -= OnFlySuccessAniCompleted;
    if (OnEventFlySuccess != null)
    {
      OnEventFlySuccess();
    }
  }
  /// <summary>
  /// Part03 - 进入下一轮或游戏结束事件
  /// </summary>
  protected void OnEventSuccessCompleted()
  {
    // The game ends when this round is the last; with sFlyTime 4, rounds 0..3 are played and the
    // fourth one finishes.
    if (mCurrFlyTime == mP006ProgressPanel.sFlyTime - 1)
    {
      Common.PlaySoundEffect("P006:020");
      WJUtils.InstantiatePrefab("Particles/TrainFinish/TrainFinish", UIRoot, true);
      mP006ArrowPanel.Hide();
      mP006CountDownPanel.Hide();
      mP006ProgressPanel.Hide();
      // Slides the inherited game menu to x -64 in 0.6 s.
      mGameMenu.transform.DOMoveX(-64, 0.6f, false).SetEase(Ease.InOutBack);
      // The end scene and reward are set up inside the transition callback.
      SwitchPage.Show(() =>
      {
        EnterEndScene();
        ShowGameReward();
      }, 1f, 2f);
    }
    else
    {
      ShowNextRoundArrow();
    }
	}
	/// <summary>
	/// Fly失败结束后执行
	/// </summary>
	protected void OnEventMissCompleted()
  {
    HOTween.Kill(mP006ArrowPanel.mTargetSpr.transform);
    TweenParms tm = new TweenParms();
    // After a miss, the target returns to the first arrow; when that tween completes, all arrows
    // reset to idle and drag is enabled again.
    tm.Prop("localPosition", ArrowSprs[0].transform.localPosition);
    tm.Ease(EaseType.EaseOutBack);
    tm.OnComplete(() =>
    {
      foreach (UISprite spr in ArrowSprs)
      {
        spr.spriteName = "arrow_03";
      }
      SetDragFlyEnable(true);
    });
    HOTween.To(mP006ArrowPanel.mTargetSpr.transform, 0.3f, tm);
    // Reset at once; the directions are kept, so the same sequence must be retried from the start.
    mTouchTime = 0;
  }

  /// <summary>
  /// 结束场景
  /// </summary>
  protected void EnterEndScene()
  {
    Camera.main.transform.position = CamEndPos.transform.position;
    Camera.main.transform.localEulerAngles = CamEndPos.transform.localEulerAngles;
    // The end view uses a fixed field of view of 25 from the CamEndPos pose.
    Camera.main.fieldOfView = 25;
    WJUtils.AddChild(PonyEndPos, mP006Pony.gameObject, true);
  }
  /// <summary>
  /// 获取游戏奖励
  /// </summary>
  protected void ShowGameReward()
  {
    // Star tiers: over 120 gives 8, 90..120 gives 12 and under 90 gives 16.
    int starCount = 0;
    if (mP006CountDownPanel.Duration > 120)
    {
      starCount = 8;
    }
    if (mP006CountDownPanel.Duration >= 90 && mP006CountDownPanel.Duration <= 120)
    {
      starCount = 12;
    }
    if (mP006CountDownPanel.Duration < 90)
    {
      starCount = 16;
    }
    // Gold is (180 - Duration) / 2 clamped to 15..30: 130 gives 25, 100 gives 40 and is clamped to
    // 30, 160 gives 10 and is raised to 15.
    int gold = Mathf.Clamp((int)((180 - mP006CountDownPanel.Duration) / 2f), 15, 30);
    mP006EvalutePopup.mCoinLable.text = gold.ToString();
    mP006EvalutePopup.ShowRewardCup(mP006CountDownPanel.Duration);

    bool IsRecordRefresh = false;
    mP006CountDownPanel.Hide();

    mP006EvalutePopup.UseTime = this.mP006CountDownPanel.Duration; //记录玩家本回合所用的游戏时间
    // The key is "P006_Record", since GetPageNum returns PageNumber.P006; 99999 is the value used
    // when there is no record.
    mP006EvalutePopup.RecordTime = (int)Singleton<UserData>.Instance.GetValue(GetPageNum().ToString() + "_Record", 99999);
    IsRecordRefresh = this.mP006EvalutePopup.UseTime < this.mP006EvalutePopup.RecordTime ? true : false;
    if (IsRecordRefresh)
    {
      // The popup's RecordTime keeps the old best value for its new-record badge; the label below
      // shows the new best.
      Singleton<UserData>.Instance.SetValue(GetPageNum().ToString() + "_Record", this.mP006EvalutePopup.UseTime);
    }
    // Shows "-" only when the smaller of the record and this time equals the 99999 placeholder.
    if (Mathf.Min(this.mP006EvalutePopup.RecordTime, this.mP006EvalutePopup.UseTime) == 99999)
    {
      this.mP006EvalutePopup.mBestTime.text = "-";
    }
    else
    {
      // The seconds suffix depends on the language chosen in the settings asset.
      this.mP006EvalutePopup.mBestTime.text = Mathf.Min(this.mP006EvalutePopup.RecordTime, this.mP006EvalutePopup.UseTime).ToString() + (SystemLanguage.Chinese == TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language ? " 秒" : " sec.");
    }

    CompleteGame(7f, starCount, gold, false);
  }

  /// <summary>
  /// 显示下一轮的方向提示标志
  /// </summary>
  protected void ShowNextRoundArrow()
  {
    // The arrow is recolored by result, but all arrows are destroyed just below.
    if (ArrowDirIDs[mTouchTime] == mDragFly.Tag)
    {
      ArrowSprs[mTouchTime].spriteName = "arrow_04";
    }
    else
    {
      ArrowSprs[mTouchTime].spriteName = "arrow_05";
    }
    // The sprites are destroyed and the lists cleared, so the next round indexes from zero again.
    foreach (UISprite spr in ArrowSprs)
    {
      Destroy(spr.gameObject);
    }
    mTouchTime = 0;
    ArrowDirIDs.Clear();
    ArrowSprs.Clear();
    mCurrFlyTime++;
    // Arrows per round by completed-round count: 1,2 give 3; 3 gives 4; 4,5 give 3; 6 gives 4; 7
    // gives 3; 8 gives 5; higher counts keep the previous value.
    if (mCurrFlyTime == 1 || mCurrFlyTime == 2)
    {
      mCurrArrowCount = 3;
    }
    if (mCurrFlyTime == 3)
    {
      mCurrArrowCount = 4;
    }
    if (mCurrFlyTime == 4 || mCurrFlyTime == 5)
    {
      mCurrArrowCount = 3;
    }
    if (mCurrFlyTime == 6)
    {
      mCurrArrowCount = 4;
    }
    if (mCurrFlyTime == 7)
    {
      mCurrArrowCount = 3;
    }
    if (mCurrFlyTime == 8)
    {
      mCurrArrowCount = 5;
    }
    ShowRoundArrow(mCurrArrowCount);
  }
  /// <summary>
  /// 显示回合的箭头，隐形隐藏方向提示标志
  /// </summary>
  /// <param name="arrowCount">Arrow count.</param>
  protected void ShowRoundArrow(int arrowCount)
  {
    for (int i = 0; i < arrowCount; i++)
    {
      // Offsets 100*i - 200 are used only for counts other than 3, 4 and 5; the switch below
      // replaces them.
      ShowSingleArrow(100 * i - 200, i);
    }
    float ScreenWidth = (int)WJUtils.Pixel2Ngui(Screen.width);
    // Spacing per count: 3 arrows sit 200 apart centered at 0, 4 arrows 200 apart from -300 to
    // 300, and 5 arrows 150 apart from -300 to 300.
    switch (arrowCount)
    {
      case 3:
        ArrowSprs[0].transform.localPosition = new Vector3(- 200f, 0, 0);
        ArrowSprs[1].transform.localPosition = new Vector3(0f, 0, 0);
        ArrowSprs[2].transform.localPosition = new Vector3(200f, 0, 0);
        break;
      case 4:
        ArrowSprs[0].transform.localPosition = new Vector3(-300f, 0, 0);
        ArrowSprs[1].transform.localPosition = new Vector3(-100f, 0, 0);
        ArrowSprs[2].transform.localPosition = new Vector3(100f, 0, 0);
        ArrowSprs[3].transform.localPosition = new Vector3(300f, 0, 0);
        break;
      case 5:
        ArrowSprs[0].transform.localPosition = new Vector3(-300f, 0, 0);
        ArrowSprs[1].transform.localPosition = new Vector3(-150f, 0, 0);
        ArrowSprs[2].transform.localPosition = new Vector3(0f, 0, 0);
        ArrowSprs[3].transform.localPosition = new Vector3(150f, 0, 0);
        ArrowSprs[4].transform.localPosition = new Vector3(300f, 0, 0);
        break;
    }
    // The target and drag come back after 0.5 s.
    Invoke("WaitForShowTarget", 0.5f);
  }
  /// <summary>
  /// 生成一个箭头
  /// </summary>
  /// <param name="offset">Offset.</param>
  /// <param name="index">Index.</param>
  protected void ShowSingleArrow(float offset, int index)
  {
    // Random.Range(1,5) gives 1..4. The angles are 0 for up, 180 for down, -90 for right and 90
    // for left.
    int Dir = UnityEngine.Random.Range(1, 5);
    UISprite spr = null;
    switch (Dir)
    {
      case 1:
        spr = InitArrow(offset, 0, index);
        break;
      case 2:
        spr = InitArrow(offset, 180, index);
        break;
      case 3:
        spr = InitArrow(offset, -90, index);
        break;
      case 4:
        spr = InitArrow(offset, 90, index);
        break;
    }
    ArrowDirIDs.Add(Dir);
    ArrowSprs.Add(spr);
  }

  /// <summary>
  /// 初始化一个箭头
  /// </summary>
  /// <returns>The arrow.</returns>
  /// <param name="offset">Offset.</param>
  /// <param name="angle">Angle.</param>
  /// <param name="index">Index.</param>
  protected UISprite InitArrow(float offset, float angle, int index)
  {
    UISprite spr = null;
    spr = NGUITools.AddSprite(mP006ArrowPanel.gameObject, GameUIAtlas, "arrow_03");
    spr.MakePixelPerfect();
    spr.name = "Arrow";
    spr.transform.localEulerAngles = new Vector3(0, 0, angle);
    spr.transform.localPosition = new Vector3(offset, 0, 0);
    spr.alpha = 0;
    TweenParms tm = new TweenParms();
    tm.Prop("alpha", 1);
    tm.Ease(EaseType.EaseOutBack);
    tm.OnComplete(() =>
    {
    });
    // All fades start together with durations 0.6*index + 0.25 (0.25, 0.85, 1.45 s...), so the
    // arrows appear left to right.
    HOTween.To(spr, 0.6f * index + 0.25f, tm);

    return spr;
  }
  /// <summary>
  /// 等待显示目标物
  /// </summary>
  protected void WaitForShowTarget()
  {
    // The target starts on the first arrow and swiping is allowed again.
    mP006ArrowPanel.mTargetSpr.transform.localPosition = ArrowSprs[0].transform.localPosition;
    mP006ArrowPanel.ShowTarget();
    SetDragFlyEnable(true);
  }

  /// <summary>
  /// 设置可用的拖拽方式
  /// </summary>
  /// <param name="bEbable">If set to <c>true</c> b ebable.</param>
  public void SetDragFlyEnable(bool bEbable)
  {
    mDragFly.gameObject.SetActive(bEbable);
  }

  /// <summary>
  /// 设置游戏状态
  /// </summary>
  /// <param name="state">State.</param>
  protected void SetGameState(GameState state)
  {

    switch (state)
    {
      case GameState.JumpHurdle:
        mCamAnimator.enabled = true;
        mCamAnimator.speed = 1f;
        // CH_01_Animation plays once, and OnPonyAnimCompleted is hooked for its end.
        PonyRoot.GetComponent<Entity>().PlayAnimation("CH_01_Animation", WrapMode.Once, 0.6f, 0.9f);
        PonyRoot.GetComponent<Entity>().OnAnimationCompleted += OnPonyAnimCompleted;
        Camera.main.transform.position = CamPos001.transform.position;
        // WaitForJumpBegin must keep its name for Invoke; it brings the panels in 8 s later.
        Invoke("WaitForJumpBegin", 8f);
        break;

      case GameState.Grassheap:
        // The collider goes off so no more hurdle triggers arrive.
        mP006Pony.collider.enabled = false;
        GrassheapBegin();
        break;

      case GameState.Fly:
        // The fly setup starts 1.2 s later through WaitForFlyBegin.
        Invoke("WaitForFlyBegin", 1.2f);
        break;
    }
    mGameState = state;
  }

  /// <summary>
  /// 等待跳跃开始
  /// </summary>
  protected void WaitForJumpBegin()
  {
    mP006CountDownPanel.Show();
    mP006ProgressPanel.Show(() =>
    {
      // Progress for the first stage is added only once the panel's show completes.
      mP006ProgressPanel.AddGame01Progress();
    });
    Debug.Log("JumpHurdle!!!");


  }

  /// <summary>
  /// 开始踢草堆
  /// </summary>
  protected void GrassheapBegin()
  {
    // Removing the Rigidbody and TriggerEvent stops the hurdle handler for good.
    Destroy(mP006Pony.GetComponent<Rigidbody>());
    Destroy(mP006Pony.GetComponent<TriggerEvent>());
    mP006ProgressPanel.Hide();
    mP006CountDownPanel.Hide();
    mCamAnimator.enabled = false;
    Common.PlaySoundEffect("P006:008");
    SwitchPage.Show(() =>
    {

      // Inside the transition, the pony moves under Art, turns to y 90 and jumps to PonyPos002
      // while the camera takes CamPos002's pose.
      mP006Pony.transform.parent = Art.transform;
      mP006Pony.transform.localEulerAngles = new Vector3(0, 90f, 0);
      mP006Pony.transform.position = PonyPos002.transform.position;
      Camera.main.transform.position = CamPos002.transform.position;
      Camera.main.transform.localEulerAngles = CamPos002.transform.localEulerAngles;
      mP006Pony.GrassheapStart();
      InitKickTip();
    }, 1f, 0f);

    Debug.Log("Grassheap!!!");
  }

  /// <summary>
  /// 开始Fly
  /// </summary>
  protected void WaitForFlyBegin()
  {
    mP006ProgressPanel.Hide();
    mP006CountDownPanel.Hide();
    SwitchPage.Show(() =>
    {
      Common.PlaySoundEffect("P006:015");
      // PonyRoot is moved to PonyPos003 first, then the pony is reparented under it.
      PonyRoot.transform.position = PonyPos003.transform.position;
      PonyRoot.transform.eulerAngles = PonyPos003.transform.eulerAngles;
      WJUtils.AddChild(PonyRoot, mP006Pony.gameObject, true);
      Camera.main.transform.position = CamPos003.transform.position;
      Camera.main.transform.localRotation = CamPos003.transform.localRotation;
      // The fly drag surface becomes a child of the camera, which has just moved to CamPos003.
      mDragFly.transform.parent = Camera.main.transform;
      mP006Pony.PonyFlySpc();
      InitFlyTip();
    }, 1f, 0f);

    Debug.Log("Fly!!!");
  }

  /// <summary>
  /// 等待Fly开始
  /// </summary>
  protected void OnEventSpcCompleted()
  {
    mP006ProgressPanel.Show(() =>
    {

    });
        // Once the arrow panel is shown, the first round's arrows, the countdown, drag and the
        // finger demo start together.
        mP006ArrowPanel.Show(() =>
    {
      ShowRoundArrow(mCurrArrowCount);
      mP006CountDownPanel.Show();
      SetDragFlyEnable(true);
      // The finger demo follows the first arrow: code 1 sweeps from y -200 to 200, 2 the reverse,
      // 3 from x -200 to 200, 4 the reverse.
      int dir = ArrowDirIDs[0];
      int offset = 200;
      switch (dir)
      {
        case 1:
          ShowFinger(new Vector2(0, -offset), new Vector2(0, offset));
          break;
        case 2:
          ShowFinger(new Vector2(0, offset), new Vector2(0, -offset));
          break;
        case 3:
          ShowFinger(new Vector2(-offset, 0), new Vector2(offset, 0));
          break;
        case 4:
          ShowFinger(new Vector2(offset, 0), new Vector2(-offset, 0));
          break;
      }
    });
  }
  protected override PageNumber GetPageNum()
  {
    return PageNumber.P006;
  }

  protected override void OnNotityStoreClose()
  {
    // A locked page without a purchase sends the player to Main through LoadingScene; otherwise
    // the kick tip is shown.
    if(GameTemplate.Tem(GetPageNum().ToString()).IsLocked&&!Common.IsGamePurchased())
    {
      GotoScene("Main", "LoadingScene");
    }
    else
    {
      InitKickTip();
    }
  }
  #endregion
}
