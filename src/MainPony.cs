/*
 * Drives the main pony as a stage machine. Init adds a trigger collider, a center point, a
 * NavMeshAgent tuned from MainSceneTarget and tap listeners, then registers enter, update and exit
 * handlers for every PonyStage and starts in StandardIdle. Each OnTick advances the StagePerformer
 * by the frame time. Handlers move between stages through SetStage, often from animation-completed
 * events that they attach on enter and detach on exit. CurSceneStage decides which idle or roam
 * stage a touch or move leads to, and its setter starts or stops a repeating raycast that fades
 * buildings hiding the pony.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using TORVILOR;

public class MainPony : Pony 
{
    /// <summary>
    /// Each value's ToString() is the key under which Init registers its handlers and SetStage
    /// requests it, so a renamed value changes that key.
    /// </summary>
    public enum PonyStage {
        Touch,
        StandardIdle,
        StandardRoam,
        EditorIdle,
        NearViewIdle,
        NearViewBodyCaressed,
        BeginFly,
        FlyIdle,
        FlyRoam,
        AdventureFly,
        AdventureIdle,
    }
    protected MainScene.SceneStage mCurSceneStage;
    /// <summary>
    /// Entering Standard polls OnBuildUnitCoverMe every 0.3 s, starting after 0.3 s; any other
    /// scene stage cancels the polling.
    /// </summary>
    public MainScene.SceneStage CurSceneStage {
        get { return mCurSceneStage; }
        set {
            mCurSceneStage = value;
            switch (mCurSceneStage) {
                case MainScene.SceneStage.Standard: {
                    InvokeRepeating(
                        "OnBuildUnitCoverMe", 0.3f, 0.3f
                    );
                }
                break;
                default: {
                    CancelInvoke("OnBuildUnitCoverMe");
                }
                break;
            }
        }
    }

    /// <summary>
    /// Init adds this only when needDragObject is true.
    /// </summary>
    public DragObject DragObj;                  // export from agent
    /// <summary>
    /// Must be assigned before Init, which reads the roam speeds from it; AutoMovePony also uses it
    /// to find ground in view.
    /// </summary>
    public MainScene MainSceneTarget;           // export from main scene

    public static MainPony Create(int key, GameObject parent)
    {
        return Pony.Create<MainPony>(key, parent);
    }
    public static MainPony Replace(int key, GameObject go)
    {
        return Pony.Replace<MainPony>(key, go);
    }
    /// <summary>
    /// The keyless overloads use GameManager's currently selected pony key.
    /// </summary>
    public static MainPony Create(GameObject parent)
    {
        return Pony.Create<MainPony>(Singleton<GameManager>.Instance.SelectPonyKey, parent);
    }
    public static MainPony Replace(GameObject go)
    {
        return Pony.Replace<MainPony>(Singleton<GameManager>.Instance.SelectPonyKey, go);
    }

    /// <summary>
    /// The last destination MoveTo accepted, snapped to a cell center; the roam exit handlers reset
    /// it to the pony's current cell.
    /// </summary>
    protected Vector3 mLastNavPosition = Vector3.zero;
    protected NavMeshAgent mAgent;              // attach on self
    public NavMeshAgent Agent { get { return mAgent; } }
    protected StagePerformer mStage;
    /// <summary>
    /// A child 0.6 above the pony's origin, used as the target of the building-cover raycast.
    /// </summary>
    protected GameObject mCenterPoint;

    protected CycleStrings mIdleRndAniStrs;
    protected CycleStrings mFlyIdleRndAniStrs;
    protected CycleStrings mBodyCaressAniStrs;
    public void Init(bool needDragObject = true) {
        // Far away on every axis, so the first MoveTo always passes its 0.01 repeat check.
        mLastNavPosition = Vector3.one * float.MaxValue;
        //base
        BoxCollider collider = gameObject.AddComponent<BoxCollider>();
        collider.center = new Vector3(0, 0.25f, 0);
        collider.size = new Vector3(0.5f, 2, 1);
        collider.isTrigger = true;
        mCenterPoint = new GameObject("_CenterPoint");
        WJUtils.AddChild(gameObject, mCenterPoint, true);
        mCenterPoint.transform.localPosition = new Vector3(0, 0.6f, 0);
        //nav
        mAgent = gameObject.AddComponent<NavMeshAgent>();
        mAgent.angularSpeed = MainSceneTarget.PonyRoamAngularSpeed;
        // Zero stopping distance makes the agent go all the way to the snapped cell center.
        mAgent.stoppingDistance = 0;
        mAgent.speed = MainSceneTarget.PonyRoamMaxSpeed;
        mAgent.acceleration = MainSceneTarget.PonyRoamAcceleration;
        //listen
        if (needDragObject) {
            // The drag component is kept only as a touch receiver: it cannot move the pony, shows
            // no effect and does not raise draw order.
            DragObj = gameObject.AddComponent<DragObject>();
            DragObj.CanDragMove = false;
            DragObj.NoTouchEffect = true;
            DragObj.TouchIncreaseZorder = 0;
        }
        // A tap is judged from these three events together: begin stores the time, moving marks a
        // drag, and end decides.
        NGUIEventDelegate eventDelegate = gameObject.AddComponent<NGUIEventDelegate>();
        eventDelegate.OnTouchBegin += OnTouchMeBegin;
        eventDelegate.OnTouchEnd += OnTouchMeEnd;
        eventDelegate.OnMoving += OnMoveMe;

        // Handlers are keyed by enum name, and the key is what later stage requests refer to.
        mStage = new StagePerformer();
        mStage.Add(PonyStage.Touch.ToString(), OnTouchEnter, OnTouchUpdate, OnTouchExit);
        mStage.Add(PonyStage.StandardIdle.ToString(), OnStandardIdleEnter, OnStandardIdleUpdate, OnStandardIdleExit);
        mStage.Add(PonyStage.StandardRoam.ToString(), OnStandardRoamEnter, OnStandardRoamUpdate, OnStandardRoamExit);
        mStage.Add(PonyStage.NearViewIdle.ToString(), OnNearViewIdleEnter, OnNearViewIdleUpdate, OnNearViewIdleExit);
        mStage.Add(PonyStage.NearViewBodyCaressed.ToString(), OnNearViewBodyCaressedEnter, OnNearViewBodyCaressedUpdate, OnNearViewBodyCaressedExit);
        mStage.Add(PonyStage.EditorIdle.ToString(), OnEditorIdleEnter, OnEditorIdleUpdate, OnEditorIdleExit);
        mStage.Add(PonyStage.FlyIdle.ToString(), OnFlyIdleEnter, OnFlyIdleUpdate, OnFlyIdleExit);
        mStage.Add(PonyStage.BeginFly.ToString(), OnBeginFlyEnter, OnBeginFlyUpdate, OnBeginFlyExit);
        mStage.Add(PonyStage.FlyRoam.ToString(), OnFlyRoamEnter, OnFlyRoamUpdate, OnFlyRoamExit);
        mStage.Add(PonyStage.AdventureFly.ToString(), OnAdventureFlyEnter, OnAdventureFlyUpdate, OnAdventureFlyExit);
        mStage.Add(PonyStage.AdventureIdle.ToString(), OnAdventureIdleEnter, OnAdventureIdleUpdate, OnAdventureIdleExit);

        SetStage(PonyStage.StandardIdle);

        mIdleRndAniStrs = CycleStrings.PutStrs("standSpc_01", "standSpc_02");
        mFlyIdleRndAniStrs = CycleStrings.PutStrs("flySpc_01", "flySpc_02");
        // caress_01 is listed three times, then caress_02 three times, so each clip plays on three
        // successive caresses before the other takes over.
        mBodyCaressAniStrs = CycleStrings.PutStrs("caress_01", "caress_01", "caress_01", "caress_02", "caress_02", "caress_02");
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
    }
    protected override void SuperStart() {
        base.SuperStart();
        // Places the inherited shadow 0.04 above the pony's origin.
        mShadow.transform.localPosition = new Vector3 (0, 0.04f, 0);
    }
    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    protected CycleStrings mTouchAniStrs;
    protected bool mIsTouched = false;
    protected float mTouchTime;                     // 手指落下时记录的事件
    protected bool mIsMoved = false;
    protected override void OnTick()
    {
        // Runs the current stage's update with the frame delta before the base entity tick.
        mStage.Update(Time.deltaTime);
        base.OnTick();
    }

    /// <summary>
    /// Reports true while the agent has a path, is still computing one, or has more than 0.3 left,
    /// and keeps walk_01 looping during that time. It reports false only when all three conditions
    /// fail, which StandardRoam treats as arrival.
    /// </summary>
    protected bool AdjustNavAgentStatus() {
        bool PonyIsMoving = mAgent.hasPath || mAgent.pathPending || mAgent.remainingDistance > 0.3f;
        if (PonyIsMoving) {
            if (!IsPlaying("walk_01")) {
                PlayAnimation("walk_01", WrapMode.Loop, 0.3f, 0.9f);
            }
            return true;
        }
        return false;
    }
    protected void PlayNearViewBodyCaressAnimation() {
        PlayAnimation(mBodyCaressAniStrs.GoNext(), WrapMode.Loop, 0.2f, 0.9f);
    }
    protected void PlayStandRndIdleAnimation() {
        PlayAnimation(mIdleRndAniStrs.GoNext(), WrapMode.Loop, 0.2f, 0.9f);
    }
    protected void PlayFlyRndIdleAnimation() {
        PlayAnimation(mFlyIdleRndAniStrs.GoNext(), WrapMode.Loop, 0.2f, 0.9f);
    }
    protected void Touch() {
        // Because of the 0.3 minimum, a tap is ignored until the current stage's TickTime reaches
        // 0.3, so quick repeated taps do not restart the touch clip.
        SetStage(PonyStage.Touch, 0.3f);
    }   
    /// <summary>
    /// Kills any speed tween tagged with the agent, then eases the speed to 1 over 0.6 s, waits 1 s
    /// and eases it to 6 over 2 s. Both tweens carry the agent as their id, so a later Slowdown or
    /// StopSlowdown cancels them mid-way.
    /// </summary>
    public void Slowdown() {
        DOTween.Kill(mAgent);
        DOTween.To(
            () => mAgent.speed,
            a => {
                mAgent.speed = a;
            },
            1, 0.6f
        ).SetEase(Ease.Linear).OnComplete(()=> {
            DOTween.To(
                () => mAgent.speed,
                a => {
                    mAgent.speed = a;
                },
                6, 2
            ).SetEase(Ease.Linear).SetDelay(1).SetId(mAgent);
        }).SetId(mAgent);
    }
    public void StopSlowdown() {
        // Cancels both slowdown tweens and jumps straight to speed 6.
        DOTween.Kill(mAgent);
        mAgent.speed = 6;
    }
    public void MoveTo(Vector3 targetPos) {
        //stick to build
        targetPos.x = Mathf.Floor(targetPos.x) + 0.5f;
        targetPos.z = Mathf.Floor(targetPos.z) + 0.5f;
        targetPos.y = 0;
        // The move is dropped when the agent is disabled or the snapped target matches the last
        // one. The target is stored even in Editor and NearView, which ignore it, so a later move
        // to the same cell is dropped too.
        if (mAgent.enabled && (targetPos - mLastNavPosition).magnitude > 0.01f) {
            mLastNavPosition = targetPos;
        } else {
            return;
        }
        switch (CurSceneStage) {
            case MainScene.SceneStage.Standard: {
                if (SetStage(PonyStage.StandardRoam)) {
                    mAgent.SetDestination(targetPos);
                }
            }
            break;
            case MainScene.SceneStage.Editor: {
            }
            break;
            case MainScene.SceneStage.NearView: {
            }
            break;
            case MainScene.SceneStage.Fly: {
                if (SetStage(PonyStage.FlyRoam)) {
                    mAgent.SetDestination(targetPos);
                }
            }
            break;
        }
    }
    /// <summary>
    /// With a positive minSwitchTime, the stage is requested only if a current stage exists and its
    /// TickTime has reached that value; otherwise nothing happens and false is returned. With the
    /// default -1, the stage is always requested and true is returned.
    /// </summary>
    public bool SetStage(PonyStage stage, float minSwitchTime = -1) {
        bool succeed = false;
        if (minSwitchTime > 0) {
            if (mStage.GetCurStageInstance() != null && mStage.GetCurStageInstance().TickTime >= minSwitchTime) {
                mStage.SetNextStage(stage.ToString());
                succeed = true;
            }
        } else {
            mStage.SetNextStage(stage.ToString());
            succeed = true;
        }
        return succeed;
    }

    protected void OnTouchMeBegin(NGUIEventDelegate sender) {
        mIsTouched = true;
        mIsMoved = false;
        mTouchTime = Time.time;
    }
    protected void OnMoveMe(NGUIEventDelegate sender) {
        mIsMoved = true;
    }
    protected void OnTouchMeEnd(NGUIEventDelegate sender) {
        mIsTouched = false;
        // Counts as a tap only without a move event and when released within 0.3 s, for example a
        // still press released after 0.25 s.
        if (!mIsMoved && Time.time - mTouchTime < 0.3f) {
            Touch();
        }
    }

    // NOTICE:                  while switching scene, the camera may ray nothing, because all building graphics will off
	protected void OnBuildUnitCoverMe()
    {
        // Casts from the camera toward the center point, no farther than the pony, on the Build
        // and Ignore Raycast layers, and tells every hit carrying a BuildingUnit to fade.
        Ray toPonyRay = new Ray(Camera.main.transform.position, (mCenterPoint.transform.position - Camera.main.transform.position).normalized);
        RaycastHit[] hits = Physics.RaycastAll(
            toPonyRay,
            (mCenterPoint.transform.position - Camera.main.transform.position).magnitude,
            1 << LayerMask.NameToLayer("Build") | 1 << LayerMask.NameToLayer("Ignore Raycast")
        );
        if (hits != null) {
            for (int i = 0; i < hits.Length; ++i) {
                BuildingUnit bu = hits[i].transform.GetComponent<BuildingUnit>();
                if (bu) {
                    bu.FadeOutWhenCoverPony();
                }
            }
        }
    }
    /// <summary>
    /// Random.Range with ints excludes its upper bound, so one of clips 01 to 03 plays. For an
    /// unlisted scene stage no clip starts, but the completion handler is still attached.
    /// </summary>
    protected void OnTouchEnter(Stage stage) {
        switch (CurSceneStage) {
            case MainScene.SceneStage.Standard:
            case MainScene.SceneStage.Editor:
            case MainScene.SceneStage.NearView:
            case MainScene.SceneStage.Preview:
                PlayAnimation("chr_tap0" + Random.Range(1, 4).ToString(), WrapMode.Loop, 0.3f, 0.9f);
                break;
            case MainScene.SceneStage.Fly:
                PlayAnimation("chr_tap_fly0" + Random.Range(1, 4).ToString(), WrapMode.Loop, 0.3f, 0.9f);
                break;
        }
        OnAnimationCompleted += OnTouchAniCompleted;
    }
    /// <summary>
    /// Returns to the idle stage matching the scene stage. For any unlisted scene stage, the pony
    /// stays in Touch.
    /// </summary>
    protected void OnTouchAniCompleted() {
        // Preview is entered from Standard, so its pony goes back to the standard idle.
        switch (CurSceneStage) {
            case MainScene.SceneStage.Standard: 
            case MainScene.SceneStage.Preview:
                SetStage(PonyStage.StandardIdle);
                break;
            case MainScene.SceneStage.Editor: 
                SetStage(PonyStage.EditorIdle);
                break;
            case MainScene.SceneStage.NearView: 
                SetStage(PonyStage.NearViewIdle);
                break;
            case MainScene.SceneStage.Fly: 
                SetStage(PonyStage.FlyIdle);
                break;
        }        
    }
    protected void OnTouchUpdate(Stage stage) {}
    protected void OnTouchExit(Stage stage) {
        // Detaches the handler so a later clip ending cannot send the pony back to idle from
        // another stage.
        OnAnimationCompleted -= OnTouchAniCompleted;
    }

    protected void OnEditorIdleEnter(Stage stage) {
        PlayAnimation("idle", WrapMode.Loop, 0.3f, 0.9f);
        OnAnimationCompletedWithName += OnEditorIdleAniCompleted;
    }
    /// <summary>
    /// After idle has looped at least twice, the next special idle plays, alternating standSpc_01
    /// and standSpc_02. When any other clip finishes, looping idle resumes.
    /// </summary>
    protected void OnEditorIdleAniCompleted(string name, Entity sender, int loopTimes) {
        if (name == "idle") {
            if (loopTimes >= 2) {
                PlayStandRndIdleAnimation();
            }
        } else {
            PlayAnimation("idle", WrapMode.Loop, 0.3f, 0.9f);
        }
    }
    protected void OnEditorIdleUpdate(Stage stage) {
    }
    protected void OnEditorIdleExit(Stage stage) {
        OnAnimationCompletedWithName -= OnEditorIdleAniCompleted;
    }

    protected void OnBeginFlyEnter(Stage stage) {
        Common.PlaySoundEffect("Flymode:01");
        // Plays once without a loop mode; no handler here leaves BeginFly.
        PlayAnimation("idle_03_trA", 0.3f, 0.9f);
        HideShadow(3);
    }
    protected void OnBeginFlyUpdate(Stage stage) {
    }
    protected void OnBeginFlyExit(Stage stage) {
    }

    protected void OnFlyRoamEnter(Stage stage) {
        PlayAnimation("fly_walk", WrapMode.Loop, 0.3f, 0.9f);
    }
    protected void OnFlyRoamUpdate(Stage stage) {
        // Only hasPath is checked here. The 0.3 s grace keeps a destination that is still pending
        // from ending the roam at once.
        if (!mAgent.hasPath) {
            if (stage.TickTime > 0.3f) {
                SetStage(PonyStage.FlyIdle);
            }
        }
    }
    protected void OnFlyRoamExit(Stage stage) {
        if (mAgent.enabled) {
            mAgent.Stop(true);
        }
        // Resets the repeat check to the cell the pony stopped in, so the interrupted target can
        // be requested again.
        mLastNavPosition = new Vector3(Mathf.Floor(transform.position.x) + 0.5f, 0, Mathf.Floor(transform.position.z) + 0.5f);
    }

    protected void OnFlyIdleEnter(Stage stage) {
        // Coming from BeginFly, fly_idle starts with no crossfade; from any other stage it fades
        // in over 0.3.
        PlayAnimation("fly_idle", WrapMode.Loop, stage.LastStage == PonyStage.BeginFly.ToString() ? 0f : 0.3f, 0.9f);
        OnAnimationCompletedWithName += OnFlyIdleAniCompleted;
    }
    /// <summary>
    /// Works like the stand idle cycle, but alternates flySpc_01 and flySpc_02.
    /// </summary>
    protected void OnFlyIdleAniCompleted(string name, Entity sender, int loopTimes) {
        if (name == "fly_idle") {
            if (loopTimes >= 2) {
                PlayFlyRndIdleAnimation();
            }
        } else {
            PlayAnimation("fly_idle", WrapMode.Loop, 0.3f, 0.9f);
        }
    }
    protected void OnFlyIdleUpdate(Stage stage) {
    }
    protected void OnFlyIdleExit(Stage stage) {
        OnAnimationCompletedWithName -= OnFlyIdleAniCompleted;
    }

    protected void OnStandardIdleEnter(Stage stage) {
        PlayAnimation("idle", WrapMode.Loop, 0.15f, 0.9f);
        OnAnimationCompletedWithName += OnStandardIdleAniCompleted;
    }
    protected void AutoMovePony(float radius) {
        // Picks the ground point seen at viewport (0.5, 0.3), then offsets it randomly by up to
        // ±radius on x and z before MoveTo snaps it. With radius 1, the target lands within a cell
        // or so of that point.
        Vector3 centerPoint = MainSceneTarget.CalcHitPosByViewPortRayToGround(new Vector2(0.5f, 0.3f));
        MoveTo(centerPoint + new Vector3(Random.Range(-radius, radius), 0, Random.Range(-radius, radius)));
    }
    protected void OnStandardIdleAniCompleted(string name, Entity sender, int loopTimes) {
        if (name == "idle") {
            if (loopTimes >= 2) {
                // Random.Range(0, 2) yields 0 or 1, so an untouched pony wanders half the time
                // after two idle loops.
                if (!mIsTouched && Random.Range(0, 2) == 0) {
                    AutoMovePony( 1 );
                } else {
                    PlayStandRndIdleAnimation();
                }
            }
        } else {
            PlayAnimation("idle", WrapMode.Loop, 0.15f, 0.9f);
        }
    }
    protected void OnStandardIdleUpdate(Stage stage) {
        // After 0.6 s in idle, an untouched pony whose viewport position leaves x 0.1–0.9 or y
        // 0.1–0.7 walks back toward the view's lower center.
        if (!mIsTouched && stage.TickTime > 0.6f) {
            Vector2 center = Camera.main.WorldToViewportPoint(transform.position);
            if (center.x < 0.1f || center.x > 0.9f || center.y < 0.1f || center.y > 0.7f) {
                AutoMovePony( 1 );
            }
        }
    }
    protected void OnStandardIdleExit(Stage stage) {
        OnAnimationCompletedWithName -= OnStandardIdleAniCompleted;
    }

    /// <summary>
    /// The walk clip is started by AdjustNavAgentStatus during update, not here.
    /// </summary>
    protected void OnStandardRoamEnter(Stage stage) {
    }
    protected void OnStandardRoamUpdate(Stage stage) {
        if (!AdjustNavAgentStatus()) {
            // The 0.3 s minimum stops a just-entered roam from dropping back to idle before the
            // path exists.
            if (stage.TickTime > 0.3f) {
                SetStage(PonyStage.StandardIdle);
            }
        }
    }
    protected void OnStandardRoamExit(Stage stage) {
        if (mAgent.enabled) {
            mAgent.Stop(true);
        }
        mLastNavPosition = new Vector3(Mathf.Floor(transform.position.x) + 0.5f, 0, Mathf.Floor(transform.position.z) + 0.5f);
    }

    protected void OnNearViewIdleEnter(Stage stage) {
        PlayAnimation("idle", WrapMode.Loop, 0.3f, 0.9f);
        OnAnimationCompletedWithName += OnNearViewIdleAniCompleted;
    }
    protected void OnNearViewIdleAniCompleted(string name, Entity sender, int loopTimes) {
        if (name == "idle") {
            if (loopTimes >= 2) {
                PlayStandRndIdleAnimation();
            }
        } else {
            PlayAnimation("idle", WrapMode.Loop, 0.3f, 0.9f);
        }
    }
    protected void OnNearViewIdleUpdate(Stage stage) {
    }
    protected void OnNearViewIdleExit(Stage stage) {
        OnAnimationCompletedWithName -= OnNearViewIdleAniCompleted;
    }

    /// <summary>
    /// Any clip completing returns the pony to NearViewIdle, because the handler takes no name.
    /// </summary>
    protected void OnNearViewBodyCaressedEnter(Stage stage) {
        PlayNearViewBodyCaressAnimation();
        OnAnimationCompleted += OnNearViewBodyCaressedAniCompleted;
    }
    protected void OnNearViewBodyCaressedAniCompleted() {
        SetStage(PonyStage.NearViewIdle);
    }
    protected void OnNearViewBodyCaressedUpdate(Stage stage) {
    }
    protected void OnNearViewBodyCaressedExit(Stage stage) {
        OnAnimationCompleted -= OnNearViewBodyCaressedAniCompleted;
    }

    /// <summary>
    /// Loops fly_rush; no handler here leaves AdventureFly or AdventureIdle.
    /// </summary>
    protected void OnAdventureFlyEnter(Stage stage) {
        PlayAnimation("fly_rush", WrapMode.Loop, 0.3f, 0.9f);
    }
    protected void OnAdventureFlyUpdate(Stage stage) {
    }
    protected void OnAdventureFlyExit(Stage stage) {
    }

    protected void OnAdventureIdleEnter(Stage stage) {
        PlayAnimation("idle", WrapMode.Loop, 0.3f, 0.9f);
    }
    protected void OnAdventureIdleUpdate(Stage stage) {
    }
    protected void OnAdventureIdleExit(Stage stage) {
    }

    /// <summary>
    /// A round-robin list. GoNext returns items in insertion order and wraps to the first, so [a,
    /// b] gives a, b, a. It returns string.Empty when the list is empty.
    /// </summary>
    public class CycleStrings 
    {
        protected int mIndex;
        protected List<string> mStrs = new List<string>();

        public static CycleStrings PutStrs(params string[] ss) {
            CycleStrings s = new CycleStrings();
            foreach (string i in ss) {
                s.Push(i);
            }
            return s;
        }
        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public string Push(string s) {
            mStrs.Add(s);
            return s;
        }
        public string GoNext() {
            if (mStrs.Count == 0) {
                return string.Empty;
            }
            // The wrap is checked at read time, so items pushed after the last read are still
            // reached before wrapping.
            if (mIndex >= mStrs.Count) {
                mIndex = 0;
            }
            return mStrs[mIndex++];
        }
    }
}
