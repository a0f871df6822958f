using UnityEngine;
using System;
using Holoville.HOTween;
using TORVILOR;

/// <summary>
/// Root script of scene Main, the island. It builds the parts the stages share into PData, loads the
/// saved island, and switches between the stages, one MainSceneStage component each, through a
/// StagePerformer. On arrival it pops the daily login reward, then hands out what the last mini-game
/// earned.
/// </summary>
public class MainScene : PBase
{
    public enum SceneStage
    {
        Standard,
        Editor,
        NearView,
        Fly,
        Adventure,
        Preview,
    }

    /// <summary>
    /// The scene's parts the stages share.
    /// </summary>
    public class MainSceneData
    {
        public MainPony MainPony;
        public LBCameraMoveZoom MoveZoomCamera;
        public BuildingMap BuildMap;
        public GameObject GridsShower;
        public PonyInfoBox PonyInfoBox;
        public StageViewSwitch ViewSwitchButton;
        public GameEnterBox GameBox;
        public FlyEnterButton FlyEnterButton;
        public GameObject EditButton;
        public GameObject AdvEntranceBuild;
        // No offerwall box on this island; the stages show it only when there is one.
        public GameObject OfferwallBox;
        public GameObject StandardCameraPosSign;
        public GameObject EditorCameraPosSign;
        public GameObject NearViewCameraPosSign;
        public GameObject FlyCameraPosSign;
        public GameObject AdventureCameraPosSign;
        // A field, so that SetNormalAndPosition changes the scene's plane and not a copy.
        public Plane GroundPlane = new Plane(Vector3.up, Vector3.zero);
        public float OldCameraMoveSmoothness;
    }

    public float PonyRoamMaxSpeed = 6;
    public float PonyRoamAcceleration = 8;
    public float PonyRoamAngularSpeed = 360;
    public float PonyFlyHeight = 3;
    public float PonyFlySpeed = 8;
    public float PonyFlyAcceleration = 12;
    public int PonyFlyingTickTimes = 60;
    public int FlyObjectInterval = 3;
    public int MaxFlyObjectCount = 5;
    public int FlyCD = 1800;
    public int FlyCDAfterGetAll = 300;

    public MainSceneData PData = new MainSceneData();

    protected StagePerformer mStagePerformer;

    protected override PageNumber GetPageNum()
    {
        return PageNumber.Main;
    }

    protected override void AutoInitLeftTopButton()
    {
        CreateGameMenu("UI/Base/Prefabs/MainGameMenu");
    }

    public GameObject GetGameMenu()
    {
        return mGameMenu;
    }

    protected override void SuperStart()
    {
        base.SuperStart();

        InitSceneData();
        PData.BuildMap.LoadBuildingUnits((string)Singleton<UserData>.Instance.GetValue("[BuildingUnits]", string.Empty));
        InitStages();
        SetSceneStage(SceneStage.Standard);
    }

    protected override void OnFinishLoading()
    {
        base.OnFinishLoading();

        // The HUD starts with the scene; rewards fly to it once it has.
        Invoke("PopupLoginPanel", 0.5f);
    }

    void Update()
    {
        mStagePerformer.Update(Time.deltaTime);
    }

    protected void InitSceneData()
    {
        PData.MoveZoomCamera = Camera.main.GetComponent<LBCameraMoveZoom>();
        PData.MoveZoomCamera.OnZoom += OnCameraZoom;
        PData.OldCameraMoveSmoothness = PData.MoveZoomCamera.MoveSmoothness;
        PData.StandardCameraPosSign = GameObject.Find("Art/CameraPosSign/Standard");
        PData.EditorCameraPosSign = GameObject.Find("Art/CameraPosSign/Editor");
        PData.NearViewCameraPosSign = GameObject.Find("Art/CameraPosSign/NearView");
        PData.FlyCameraPosSign = GameObject.Find("Art/CameraPosSign/Fly");
        PData.AdventureCameraPosSign = GameObject.Find("Art/CameraPosSign/Adventure");

        PData.BuildMap = GameObject.Find("Art/BuildingMap").GetComponent<BuildingMap>();
        PData.GridsShower = GameObject.Find("Art/BuildingMap/GridsShower");
        PData.AdvEntranceBuild = GameObject.Find("Art/AdvEntranceBuild");
        // Until the adventure is done, the portal flies the pony there; after that MainScene_Adventure
        // lets it enter P001 at once.
        if (!Singleton<GameManager>.Instance.IsGameCompleted(PageNumber.P001))
        {
            PData.AdvEntranceBuild.GetComponent<DragObject>().OnTouchEnd += OnTouchAdvEntranceEnd;
        }

        PData.MainPony = MainPony.Create(GameObject.Find("Art/PonyRoot"));
        PData.MainPony.gameObject.layer = LayerMask.NameToLayer("CHAR");
        PData.MainPony.MainSceneTarget = this;
        PData.MainPony.Init();
        PData.MainPony.OnAnimationCompletedWithName += OnPonyAnimationCompleted;

        PData.PonyInfoBox = PonyInfoBox.Generate(PData.MainPony.Key);
        PData.GameBox = GameEnterBox.Generate();
        PData.ViewSwitchButton = StageViewSwitch.Generate();
        PData.ViewSwitchButton.OnClickFriend += OnClickFriend;
        PData.FlyEnterButton = FlyEnterButton.Create(OnClickFlyAble, OnClickFlyDisable);
        PData.EditButton = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/EditButton", GameObject.Find("UI Root/Screen_BottomLeft"), true);
        PData.EditButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnClickEditButton"));
        PData.EditButton.SetActive(false);
    }

    protected void InitStages()
    {
        mStagePerformer = new StagePerformer();
        AddStage(SceneStage.Standard, gameObject.AddComponent<MainScene_Standard>());
        AddStage(SceneStage.Editor, gameObject.AddComponent<MainScene_Editor>());
        AddStage(SceneStage.NearView, gameObject.AddComponent<MainScene_NearView>());
        AddStage(SceneStage.Fly, gameObject.AddComponent<MainScene_Fly>());
        AddStage(SceneStage.Adventure, gameObject.AddComponent<MainScene_Adventure>());
        AddStage(SceneStage.Preview, gameObject.AddComponent<MainScene_Preview>());
    }

    /// <summary>
    /// Registers the stage under its name. Entering it first tells the pony which stage the scene is in.
    /// </summary>
    protected void AddStage(SceneStage name, MainSceneStage stageComponent)
    {
        Stage stage = mStagePerformer.Add(name.ToString(), delegate(Stage s)
        {
            PData.MainPony.CurSceneStage = name;
        }, null, null);
        if (stageComponent)
        {
            stageComponent.Main = this;
            stageComponent.Init();
            stage.OnEnter += stageComponent.OnStageEnter;
            stage.OnUpdate += stageComponent.OnStageUpdate;
            stage.OnExit += stageComponent.OnStageExit;
        }
    }

    /// <summary>
    /// The switch takes effect on the next frame.
    /// </summary>
    public void SetSceneStage(SceneStage stage)
    {
        mStagePerformer.SetNextStage(stage.ToString());
    }

    protected bool IsSceneStage(SceneStage stage)
    {
        return mStagePerformer.GetCurStage() == stage.ToString();
    }

    /// <summary>
    /// Home from the island, back to the island from any other stage.
    /// </summary>
    protected override void OnClickGoback()
    {
        if (IsSceneStage(SceneStage.Standard))
        {
            GotoScene(PageNumber.Select.ToString(), "LoadingScene");
        }
        else
        {
            SetSceneStage(SceneStage.Standard);
        }
    }

    protected void OnClickEditButton()
    {
        SetSceneStage(SceneStage.Editor);
    }

    protected void OnClickFriend()
    {
        SetSceneStage(SceneStage.Preview);
    }

    protected void OnClickFlyAble()
    {
        SetSceneStage(SceneStage.Fly);
    }

    protected void OnClickFlyDisable()
    {
        PonyMsgBox.Popup(PData.MainPony.Key, StringsTemplate.Tem("1020").text);
    }

    protected bool OnTouchAdvEntranceEnd(DragObject sender)
    {
        if (IsSceneStage(SceneStage.Standard))
        {
            SetSceneStage(SceneStage.Adventure);
        }
        return true;
    }

    /// <summary>
    /// The pony's tap reaction, or zooming the camera all the way in, brings the camera up close.
    /// </summary>
    protected void OnPonyAnimationCompleted(string name, Entity sender, int loopTimes)
    {
        if (name.StartsWith("chr_tap0") && IsSceneStage(SceneStage.Standard))
        {
            SetSceneStage(SceneStage.NearView);
        }
    }

    protected void OnCameraZoom(LBCameraMoveZoom sender, float disOfCameraToGround)
    {
        if (disOfCameraToGround <= sender.MinCameraDis && IsSceneStage(SceneStage.Standard))
        {
            SetSceneStage(SceneStage.NearView);
        }
    }

    /// <summary>
    /// Until the editor has been visited, the button shakes when it shows.
    /// </summary>
    public void ShowEditorBtn()
    {
        PData.EditButton.SetActive(true);
        HOTween.Kill(PData.EditButton.transform);
        PData.EditButton.transform.localPosition = new Vector3(-64, 64, 0);
        HOTween.To(PData.EditButton.transform, 0.45f, "localPosition", new Vector3(64, 64, 0), false, EaseType.EaseOutBack, 0);
        if (!Singleton<GameManager>.Instance.HasEditorModeGuideDone())
        {
            ShakeEditorBtn();
        }
    }

    public void ShakeEditorBtn()
    {
        PData.EditButton.transform.localScale = Vector3.one * 1.3f;
        HOTween.To(PData.EditButton.transform, 0.6f, "localScale", Vector3.one, false, EaseType.EaseOutBack, 0);
    }

    /// <summary>
    /// Snaps the main camera to the sign's place and takes its view and distance limits.
    /// </summary>
    public void ReloadCameraParams(GameObject cameraPosSign)
    {
        CameraParams cp = cameraPosSign.GetComponent<CameraParams>();
        Camera.main.transform.position = cameraPosSign.transform.position;
        Camera.main.transform.rotation = cameraPosSign.transform.rotation;
        Camera.main.fieldOfView = cp.FieldOfView;
        PData.MoveZoomCamera.MinCameraDis = cp.MinCameraDistance;
        PData.MoveZoomCamera.MaxCameraDis = cp.MaxCameraDistance;
    }

    public Vector3 CalcHitPosByScreenRayToGround(Vector2 screenPos)
    {
        return CalcHitPosByRayToGround(Camera.main.ScreenPointToRay(screenPos));
    }

    public Vector3 CalcHitPosByViewPortRayToGround(Vector2 viewportPos)
    {
        return CalcHitPosByRayToGround(Camera.main.ViewportPointToRay(viewportPos));
    }

    protected Vector3 CalcHitPosByRayToGround(Ray ray)
    {
        float distance;
        PData.GroundPlane.Raycast(ray, out distance);
        return ray.GetPoint(distance);
    }

    /// <summary>
    /// The login panel shows once a day (time in seconds); the mini-game rewards follow it.
    /// </summary>
    protected void PopupLoginPanel()
    {
        LoginPanel.Popup(delegate(int gem)
        {
            RewardsGetEffect.Show(gem, GameObject.Find("UI Root/Screen_Center").transform.position, PData.PonyInfoBox.GetGemIconPos(), OnGetGem, RewardsGetEffect.RewardsType.Gem, -1);
            ApplyGameRewards();
        }, DateTime.Now.Ticks / TimeSpan.TicksPerSecond);
    }

    /// <summary>
    /// What the last mini-game earned: its experience goes to the pony, the gems of every game since are
    /// added; both are cleared so that nothing is given twice.
    /// </summary>
    protected void ApplyGameRewards()
    {
        GameManager gm = Singleton<GameManager>.Instance;
        int exp = gm.LastExpRewardsCount;
        int gem = gm.LastGemRewardsCount;
        gm.LastExpRewardsCount = 0;
        gm.LastGemRewardsCount = 0;

        RewardsGetEffect.Show(exp, PData.MainPony.gameObject, PData.PonyInfoBox.GetPonyIconPos(), OnGetExp, RewardsGetEffect.RewardsType.Exp, -1);
        RewardsGetEffect.Show(gem, PData.MainPony.gameObject, PData.PonyInfoBox.GetGemIconPos(), OnGetGem, RewardsGetEffect.RewardsType.Gem, -1);
    }

    protected void OnGetGem(int gem)
    {
        PData.PonyInfoBox.AddGem(gem, false);
    }

    protected void OnGetExp(int exp)
    {
        int oldLevel = PData.MainPony.Level;
        PData.MainPony.Exp += exp;
        int newLevel = PData.MainPony.Level;
        if (oldLevel != newLevel)
        {
            PData.PonyInfoBox.ResetExp(true);
            LevelUpPopup.Popup(PData.MainPony.Key, newLevel, delegate(int gem)
            {
                RewardsGetEffect.Show(gem, PData.MainPony.gameObject, PData.PonyInfoBox.GetGemIconPos(), OnGetGem, RewardsGetEffect.RewardsType.Gem, -1);
            }, delegate(int buildId)
            {
                ShakeEditorBtn();
            }, delegate(int dressId)
            {
                GameEnterBox.sHasNewDress = true;
            });
        }
        else
        {
            PData.PonyInfoBox.ResetExp(false);
        }
    }
}
