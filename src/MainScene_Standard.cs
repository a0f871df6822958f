/*
 * Runs the standard main-scene stage. Init picks one of three princess models. OnStageEnter wires
 * up the pony, buildings, floor grid, camera and menu buttons, and OnStageExit undoes each of
 * these in mirror. Every += in OnStageEnter has a matching -= in OnStageExit, since entering again
 * would otherwise stack a second copy of each handler. Taps on the floor or a building send the
 * pony to the touched ground point, while a pony drag moves it continuously with the camera kept
 * on it.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using TORVILOR;

public class MainScene_Standard : MainSceneStage
{
    protected MainPrincess mPrincess;
    /// <summary>
    /// Shared by floor and building touches to tell a tap from a drag; it is cleared on touch begin
    /// and set by any movement.
    /// </summary>
    protected bool mIsMoved;

    public override void Init()
    {
        // Random.Range with ints excludes the upper bound, so the model suffix is 01, 02 or 03.
        mPrincess = GameObject.Find("PrincessRoot/CH_Princess_0" + Random.Range(1, 4).ToString()).AddComponent<MainPrincess>();
        mPrincess.OnClickTip += delegate()
        {
            Main.PData.GameBox.Open(true);
        };
        // The chosen model moves up to its grandparent so that destroying PrincessRoot afterwards
        // does not take it along.
        mPrincess.transform.parent = mPrincess.transform.parent.parent;
        GameObject.Destroy(GameObject.Find("PrincessRoot"));
    }

    public override void OnStageEnter(Stage stage)
    {
        // 随机播放学习界面台词
        if (Singleton<GameManager>.Instance.IsGameCompleted(PageNumber.P001) && !Singleton<GameManager>.Instance.HasLastOpenedGame())
        {
            // Starts 15 s after entering and repeats every 15 s until OnStageExit cancels it. It
            // is scheduled only once P001 is completed and no game was last opened.
            InvokeRepeating("OnRandomPlayDubbing", 15, 15f);
        }

        // 显示小马公主
        mPrincess.gameObject.SetActive(true);

        // 设置返回按钮
        GameObject backToMenuBtn = WJUtils.FindGameObjectByName(Main.GetGameMenu(), "Goback");
        backToMenuBtn.GetComponent<UIButton>().normalSprite = "but_home";
        backToMenuBtn.GetComponent<UISprite>().spriteName = "but_home";

        // 世界导航按钮初始化
        Main.PData.ViewSwitchButton.gameObject.SetActive(true);
        // Slides the button in from 128 units to the right to its rest position over 0.45 s.
        Main.PData.ViewSwitchButton.transform.localPosition = new Vector3(128f, 0f, 0);
        HOTween.To(Main.PData.ViewSwitchButton.transform, 0.45f, "localPosition", new Vector3(0f, 0f, 0f), false, Holoville.HOTween.EaseType.EaseOutBack, 0f);

        Main.ShowEditorBtn();

        // 飞行模式按钮显示
        Main.PData.FlyEnterButton.Show();

        // 设置夜灵状态
        Main.PData.MainPony.SetStage(MainPony.PonyStage.StandardIdle, -1);

        // 夜灵拖拽事件侦听
        Main.PData.MainPony.DragObj.OnTouchBegin += OnTouchPonyBegin;
        Main.PData.MainPony.DragObj.OnMoving += OnPonyMoving;
        Main.PData.MainPony.DragObj.OnTouchEnd += OnTouchPonyEnd;

        // 这一步是规避bug的关键, 调用代理的SetParent到基础路径会使代理失效
        Main.PData.MainPony.Agent.enabled = false;
        WJUtils.AddChild(Main.PData.MainPony.transform.parent.gameObject, Main.PData.MainPony.gameObject, false);
        Main.PData.MainPony.Agent.enabled = true;

        // 相机控制
        Main.ReloadCameraParams(Main.PData.StandardCameraPosSign);
        Main.PData.MoveZoomCamera.Play(true);
        Main.PData.MoveZoomCamera.CanMove = true;
        Main.PData.MoveZoomCamera.CanZoom = true;
        // Bit mask holding only the CHAR layer.
        Main.PData.MoveZoomCamera.ObstacleLayer = 1 << LayerMask.NameToLayer("CHAR");

        // 建筑事件侦听
        List<BuildingUnit> buildUnits = Main.PData.BuildMap.QueryBuildUnits();
        for (int i = 0; i < buildUnits.Count; ++i)
        {
            DragObject item = buildUnits[i].gameObject.GetComponent<DragObject>();
            item.OnTouchBegin += OnTouchBuildingBegin;
            item.OnMoving += OnBuildingMoving;
            item.OnTouchEnd += OnTouchBuildingEnd;
            // Building colliders are on only in this stage; OnStageExit turns them off again.
            item.collider.enabled = true;

            buildUnits[i].NeedTouchEffect = true;
        }

        // 地板事件侦听
        Main.PData.GridsShower.renderer.enabled = false;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchEnd += OnTouchMapEnd;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnMoving += OnMapMoving;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchBegin += OnTouchMapBegin;

        // 广告开关
        Main.PData.AdvEntranceBuild.collider.enabled = true;

        // 插件推送界面
        if (Main.PData.OfferwallBox)
        {
            Main.PData.OfferwallBox.SetActive(true);
        }

        return;
    }

    public override void OnStageUpdate(Stage stage)
    {
    }

    public override void OnStageExit(Stage stage)
    {
        // 停止说话
        Common.StopSoundEffect("Main:001");
        CancelInvoke("OnRandomPlayDubbing");
        // A drag of the pony cut short by the exit never reaches OnTouchPonyEnd.
        CancelInvoke("OnLimitPonyInViewPortRegion");

        // 隐藏小马公主
        mPrincess.gameObject.SetActive(false);

        // 关闭编辑按钮
        Main.PData.EditButton.SetActive(false);

        // 飞行模式按钮隐藏
        Main.PData.FlyEnterButton.Hide(0, 0);

        // 地板事件侦听取消
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchEnd -= OnTouchMapEnd;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnMoving -= OnMapMoving;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchBegin -= OnTouchMapBegin;

        // 建筑取消事件侦听
        List<BuildingUnit> buildUnits = Main.PData.BuildMap.QueryBuildUnits();
        for (int i = 0; i < buildUnits.Count; ++i)
        {
            DragObject item = buildUnits[i].gameObject.GetComponent<DragObject>();
            item.OnTouchBegin -= OnTouchBuildingBegin;
            item.OnMoving -= OnBuildingMoving;
            item.OnTouchEnd -= OnTouchBuildingEnd;
            // Disabled so buildings take no touches outside this stage.
            item.collider.enabled = false;
        }

        // 夜灵拖拽事件侦听取消
        Main.PData.MainPony.DragObj.OnTouchBegin -= OnTouchPonyBegin;
        Main.PData.MainPony.DragObj.OnMoving -= OnPonyMoving;
        Main.PData.MainPony.DragObj.OnTouchEnd -= OnTouchPonyEnd;

        // 还原参数
        Main.PData.MoveZoomCamera.MoveSmoothness = Main.PData.OldCameraMoveSmoothness;

        // 设置返回
        GameObject gobackBtn = WJUtils.FindGameObjectByName(Main.GetGameMenu(), "Goback");
        // Restores the goback sprite that OnStageEnter replaced with but_home.
        gobackBtn.GetComponent<UIButton>().normalSprite = "but_goback";
        gobackBtn.GetComponent<UISprite>().spriteName = "but_goback";

        // 广告开关
        Main.PData.AdvEntranceBuild.collider.enabled = false;

        // 插件推送界面
        if (Main.PData.OfferwallBox)
        {
            Main.PData.OfferwallBox.SetActive(false);
        }
    }

    // 定时说话
    protected void OnRandomPlayDubbing()
    {
        Common.PlaySoundEffect("Main:001");
    }

    // 地板视口拖拽
    protected void OnTouchMapBegin(NGUIEventDelegate sender)
    {
        mIsMoved = false;
        // Restores the normal camera smoothness in case a pony drag lowered it to 2.
        Main.PData.MoveZoomCamera.MoveSmoothness = Main.PData.OldCameraMoveSmoothness;
    }

    protected void OnMapMoving(NGUIEventDelegate sender)
    {
        mIsMoved = true;
    }

    protected void OnTouchMapEnd(NGUIEventDelegate sender)
    {
        if (!mIsMoved)
        {
            // Only a touch that never moved counts as a tap; a floor drag leaves the pony where it
            // is.
            Main.PData.MainPony.MoveTo(Main.CalcHitPosByScreenRayToGround(UICamera.currentTouch.pos));
        }
    }

    // 小马移动
    protected bool OnTouchPonyBegin(DragObject sender)
    {
        // Cancelling first keeps repeated touch-begins from stacking extra repeaters.
        CancelInvoke("OnLimitPonyInViewPortRegion");
        // From the first frame and every 0.15 s during the drag, the camera is asked to keep the
        // pony inside the region 0.3, 0.3 to 0.7, 0.7. Smoothness drops to 2 until a floor or
        // building touch restores it.
        InvokeRepeating("OnLimitPonyInViewPortRegion", 0, 0.15f);
        Main.PData.MoveZoomCamera.MoveSmoothness = 2;
        return false;
    }

    protected bool OnPonyMoving(DragObject sender, Vector2 delta)
    {
        // The pony follows the finger by walking to the ground point under the current touch.
        Main.PData.MainPony.MoveTo(Main.CalcHitPosByScreenRayToGround(UICamera.currentTouch.pos));
        return false;
    }

    protected bool OnTouchPonyEnd(DragObject sender)
    {
        CancelInvoke("OnLimitPonyInViewPortRegion");
        return true;
    }

    protected void OnLimitPonyInViewPortRegion()
    {
        Main.PData.MoveZoomCamera.LimitTargetInViewPortRegion(Main.PData.MainPony.transform.position, 0.3f, 0.3f, 0.7f, 0.7f);
    }

    // 建筑拖拽
    protected bool OnTouchBuildingBegin(DragObject sender)
    {
        // Uses the same mIsMoved flag as the floor handlers, so a building tap also sends the pony
        // to the touched ground point.
        mIsMoved = false;
        Main.PData.MoveZoomCamera.MoveSmoothness = Main.PData.OldCameraMoveSmoothness;
        return false;
    }

    protected bool OnBuildingMoving(DragObject sender, Vector2 delta)
    {
        mIsMoved = true;
        return false;
    }

    protected bool OnTouchBuildingEnd(DragObject sender)
    {
        if (!mIsMoved)
        {
            Main.PData.MainPony.MoveTo(Main.CalcHitPosByScreenRayToGround(UICamera.currentTouch.pos));
        }
        return false;
    }
}
