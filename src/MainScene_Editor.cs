/*
 * Runs the building editor stage of the main scene. The player drags items out of a shop to create
 * buildings, selects and picks up placed buildings, moves them over the map grid, and places,
 * rotates, copies or recycles them through an operate box; gems are charged on each buy and
 * refunded on each recycle. OnStageEnter hooks touch handlers on every building, the pony and the
 * grid, and OnStageExit removes the same set. Between those calls mSelectBuildUnit holds the one
 * building being edited, while mIsMoved and mCanAutoPlace carry state from touch begin to touch
 * end. Delayed steps use Invoke by method name, and each placement on a free spot or recycle
 * rewrites the whole building archive.
 */
using UnityEngine;
using System.Collections.Generic;
using TORVILOR;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class MainScene_Editor : MainSceneStage
{
    protected UIButton mEditGobackBtn;
    protected BuildingShop mBuildingShop;
    /// <summary>
    /// Its alpha is tweened between 0 and 0.3 by ShowGrids and HideGrids to dim the scene while a
    /// building is being edited.
    /// </summary>
    protected GameObject mDarkMask;
    /// <summary>
    /// Created on each stage entry and destroyed on exit.
    /// </summary>
    protected GemGetFree mGetFree;

    /// <summary>
    /// Null when nothing is selected. Most touch handlers read it after OnTouchBuildBegin has set
    /// it.
    /// </summary>
    protected BuildingUnit mSelectBuildUnit;
    /// <summary>
    /// Cleared on touch begin. It is set by a drag, by the delayed pick-up, or when a shop item is
    /// dragged out, and read at touch end.
    /// </summary>
    protected bool mIsMoved;
    /// <summary>
    /// Set on every touch begin. When the touched unit is already selected, it is cleared 0.3 s
    /// later, so a release inside that window places the unit.
    /// </summary>
    protected bool mCanAutoPlace;

	public override void Init()
	{
        InitEditGoback();
        InitBuildingShop();
        InitDarkMask();
        Store.OnStorePurchasedCallback += OnPurchased;
	}
    private void OnDestroy()
    {
        // The purchase event is reached through the type, so the subscription would outlive this
        // component unless it is removed here.
        Store.OnStorePurchasedCallback -= OnPurchased;
    }

    protected void InitDarkMask()
    {
        mDarkMask = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("Art"), "DarkMask");
        mDarkMask.SetActive(false);
    }
    protected void InitBuildingShop()
	{
        mBuildingShop = BuildingShop.Generate();
        mBuildingShop.OnDragOut += OnDragItemOut;
	}
    protected void InitEditGoback()
    {
        // The click is bound by method name, so renaming OnClickGoback silently unbinds it. The
        // button stays hidden until the stage is entered.
        mEditGobackBtn = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/EditGoback", GameObject.Find("UI Root/Screen_TopLeft"), true).GetComponent<UIButton>();
        mEditGobackBtn.transform.localPosition = new Vector3(54, -58, 0);
        mEditGobackBtn.onClick.Add(new EventDelegate(this, "OnClickGoback"));
        mEditGobackBtn.gameObject.SetActive(false);
    }
    public override void OnStageEnter(TORVILOR.Stage stage)
	{
        Common.PlaySoundEffect("Main:020");

        Singleton<GameManager>.Instance.EditorModeGuideDone();

        mGetFree = GemGetFree.Create();
        // The reward effect's callback adds the gem count it reports to the info box each time it
        // fires.
        mGetFree.OnGetFreeRewards = () =>
        {
            RewardsGetEffect.Show(6, GameObject.Find("UI Root/Screen_Center").transform.position, Main.PData.PonyInfoBox.GetGemIconPos(), (GEM_COUNT)=>
            {
                Main.PData.PonyInfoBox.AddGem(GEM_COUNT, false);
            }, RewardsGetEffect.RewardsType.Gem, -1);
        };

        Main.PData.GameBox.gameObject.SetActive(false);
        Main.PData.ViewSwitchButton.gameObject.SetActive(false);
		Main.GetGameMenu().SetActive(false);
        mEditGobackBtn.gameObject.SetActive(true);
        // The button starts off to the left and slides in to x = 54 after a 1 s delay.
        mEditGobackBtn.transform.localPosition = new Vector3(-54, -54, 0);

        Main.PData.MainPony.DragObj.OnTouchBegin += OnTouchPonyBegin;

        Main.PData.MainPony.SetStage(MainPony.PonyStage.EditorIdle, -1);
        Main.PData.MainPony.Agent.enabled = false;
        WJUtils.AddChild(Main.PData.MainPony.transform.parent.gameObject, Main.PData.MainPony.gameObject, false);

        mBuildingShop.Show();
		HOTween.Kill(mEditGobackBtn.transform);
		HOTween.To(mEditGobackBtn.transform,0.3f,"localPosition",new Vector3(54, -54, 0),false,EaseType.EaseOutBack,1);
        
        Main.ReloadCameraParams(Main.PData.EditorCameraPosSign);
        Main.PData.MoveZoomCamera.Play(true);
        Main.PData.MoveZoomCamera.CanMove = true;
        Main.PData.MoveZoomCamera.CanZoom = true;
        Main.PData.MoveZoomCamera.ObstacleLayer = 0; //Don't detect the obstacle, or the camera will move to the unit

        // Each existing building gets the same three handlers and an enabled collider that
        // OnStageExit removes and disables, so the two loops must stay matched.
        List<BuildingUnit> builds = Main.PData.BuildMap.QueryBuildUnits();
        for (int i = 0; i < builds.Count; i++ )
        {
            DragObject dragObj = builds[i].gameObject.GetComponent<DragObject>();
            dragObj.OnTouchBegin += OnTouchBuildBegin;
            dragObj.OnTouchEnd += OnTouchBuildEnd;
            dragObj.OnMoving += OnBuildMoving;
            dragObj.collider.enabled = true;

            builds[i].NeedTouchEffect = false;
        }

        Main.PData.GridsShower.renderer.enabled = true;
        // The grid flashes: it fades in over 0–0.3 s, holds, then fades out over 0.6–0.9 s,
        // because the second tween is delayed by 0.6 s.
        Main.PData.GridsShower.renderer.material.color = new Color(1,1,1,0);
        HOTween.Kill(Main.PData.GridsShower.renderer.material);
        HOTween.To(Main.PData.GridsShower.renderer.material,0.3f,"color",new Color(1,1,1,1),false,EaseType.Linear,0);
        HOTween.To(Main.PData.GridsShower.renderer.material, 0.3f, "color", new Color(1, 1, 1, 0), false, EaseType.Linear, 0.6f);
        // A tap on empty grid drops the current selection through OnTouchMapBegin.
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchBegin += OnTouchMapBegin;

        mDarkMask.SetActive(true);
        HOTween.Kill(mDarkMask.renderer.material);
        // The mask is active but fully transparent until ShowGrids darkens it.
        mDarkMask.renderer.material.color = new Color(0, 0, 0, 0);
    }
    public override void OnStageUpdate(TORVILOR.Stage stage)
	{

	}
    public override void OnStageExit(TORVILOR.Stage stage)
	{
        Common.ShowChartBoost(true, false, WJUtils.ChartboostLocation.LevelComplete);

        Main.PData.GameBox.gameObject.SetActive(true);

        // Unity's object truth test is false both for null and for an already destroyed object.
        if (mGetFree)
        {
            Destroy(mGetFree.gameObject);
        }
        mGetFree = null;
		Main.GetGameMenu().SetActive(true);
		mEditGobackBtn.gameObject.SetActive(false);

        List<BuildingUnit> builds = Main.PData.BuildMap.QueryBuildUnits();
        for (int i = 0; i < builds.Count; i++)
        {
            DragObject dragObj = builds[i].gameObject.GetComponent<DragObject>();
            dragObj.OnTouchBegin -= OnTouchBuildBegin;
            dragObj.OnTouchEnd -= OnTouchBuildEnd;
            dragObj.OnMoving -= OnBuildMoving;
            dragObj.collider.enabled = false;
        }

        // Cancels a pending delayed pick-up so it cannot run after the stage is left.
        CancelInvoke("OnPickUpUnits");

        HOTween.Kill(Main.PData.GridsShower.renderer.material);
        TweenParms tp = new TweenParms();
        tp.Ease(EaseType.Linear);
        tp.Prop("color",new Color(1, 1, 1, 0));
        // The grid renderer is switched off only after its fade to transparent ends; the mask
        // below is deactivated the same way.
        tp.OnComplete(delegate()
        {
            Main.PData.GridsShower.renderer.enabled = false;
        });
        HOTween.To(Main.PData.GridsShower.renderer.material,0.3f,tp);
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchBegin -= OnTouchMapBegin;

        HOTween.Kill(mDarkMask.renderer.material);
        tp = new TweenParms();
        tp.Ease(EaseType.Linear);
        tp.Prop("color", new Color(0, 0, 0, 0));
        tp.OnComplete(delegate()
        {
            mDarkMask.SetActive(false);
        });
        HOTween.To(mDarkMask.renderer.material, 0.3f, tp);

        Main.PData.MainPony.DragObj.OnTouchBegin -= OnTouchPonyBegin;
        Main.PData.MainPony.Agent.enabled = true;

        // Navigation is restored after editing, since buildings may have moved.
        Main.PData.BuildMap.ResetDynamicNavObstacle();
	}

    protected bool OnTouchPonyBegin(DragObject sender)
    {
        // A touch on the pony counts the same as a tap on empty map.
        OnTouchMapBegin(null);

        return false;
    }
    /// <summary>
    /// Closes the shop and operate boxes and drops the selection. A picked-up unit goes to its
    /// current spot if free; otherwise a new one is recycled and an existing one returns to its
    /// last spot. This method also restores the camera smoothness that PlaceBuildUnit may have set
    /// to 3.
    /// </summary>
    protected void OnTouchMapBegin(NGUIEventDelegate sender)
    {
        mBuildingShop.Close();
        BuildOperateBox.CloseAll();

        if (mSelectBuildUnit)
        {
            mSelectBuildUnit.HideCopyArrows();
            PlaceBuildUnit(mSelectBuildUnit, false, true);

            mSelectBuildUnit = null;
        }

        Main.PData.MoveZoomCamera.MoveSmoothness = Main.PData.OldCameraMoveSmoothness;
    }
    protected void OnPurchased()
    {
        mBuildingShop.RefreshCurrentPage();
        Main.PData.GameBox.DirtyItems();

        Main.PData.PonyInfoBox.AddGem(Singleton<GameManager>.Instance.LastGemRewardsCount, true);

        // Zeroed after crediting so the next purchase callback does not add the same reward again.
        Singleton<GameManager>.Instance.LastGemRewardsCount = 0;
    }

	/// <summary>
	/// Runs 0.5 s after a new building is touched, unless a move or release cancels it first.
	/// Locking the camera makes the following drag move the building, and setting mIsMoved stops
	/// the release from auto-placing it.
	/// </summary>
	protected void OnPickUpUnits()
	{
		ShowGrids();
		if ( mSelectBuildUnit.State == BuildingUnit.CurState.Placed )
		{
			Main.PData.BuildMap.PickUpBuildUnit(mSelectBuildUnit);
		}

        Main.PData.MoveZoomCamera.CanMove = false;
        Main.PData.MoveZoomCamera.CanZoom = false;

        mIsMoved = true;
	}
    protected void OnCancelAutoPlace()
    {
        mCanAutoPlace = false;
    }
    /// <summary>
    /// Touching the selected unit again opens a 0.3 s auto-place window and locks the camera.
    /// Touching another unit drops the old selection, selects the new one and schedules the pick-up
    /// in 0.5 s. CancelInvoke before each Invoke keeps only one pending call.
    /// </summary>
    protected bool OnTouchBuildBegin(DragObject sender)
    {
        mIsMoved = false;
        mCanAutoPlace = true;

		if ( mSelectBuildUnit && sender.gameObject == mSelectBuildUnit.gameObject )
		{
            CancelInvoke("OnCancelAutoPlace");
            Invoke("OnCancelAutoPlace", 0.3f);

            BuildOperateBox.CloseAll();

            Main.PData.MoveZoomCamera.CanMove = false;
            Main.PData.MoveZoomCamera.CanZoom = false;
		}else
		{
			OnTouchMapBegin(null);

			mSelectBuildUnit = sender.gameObject.GetComponent<BuildingUnit>();

            JumpArrows.Show(mSelectBuildUnit, 0.5f);

			CancelInvoke("OnPickUpUnits");
			Invoke("OnPickUpUnits",0.5f);
		}

        mSelectBuildUnit.HideCopyArrows();

        return true;
    }
    /// <summary>
    /// Any movement cancels the pending pick-up. Only a picked-up unit follows the finger: the
    /// ground hit point is snapped by SetPos, and when the map cell changes the camera keeps the
    /// unit inside the central 20–80% of the viewport.
    /// </summary>
    protected bool OnBuildMoving(DragObject sender, Vector2 delta)
    {
		CancelInvoke("OnPickUpUnits");
        JumpArrows.CloseAll();

        mIsMoved = true;
        if (mSelectBuildUnit && mSelectBuildUnit.State == BuildingUnit.CurState.PickUp)
        {
            Vector3 hitLocalPos = Main.CalcHitPosByScreenRayToGround(UICamera.currentTouch.pos);

            BuildingUnit.BuildingPos corePos = mSelectBuildUnit.GetPos();
            BuildingUnit.BuildingPos extCorePos = mSelectBuildUnit.SetPos(hitLocalPos, false);
            if (corePos != extCorePos)
            {
                Main.PData.MoveZoomCamera.LimitTargetInViewPortRegion(Main.PData.BuildMap.CalcLocalPosByMapPos(extCorePos), 0.2f, 0.2f, 0.8f, 0.8f);
            }
        }

        return true;
    }
    protected bool OnTouchBuildEnd(DragObject sender)
    {
        JumpArrows.CloseAll();

		CancelInvoke("OnPickUpUnits");

        Main.PData.MoveZoomCamera.CanMove = true;
        Main.PData.MoveZoomCamera.CanZoom = true;

		// A quick release, within 0.3 s and without moving, on an already picked-up unit places
		// it.
		if ( !mIsMoved && mCanAutoPlace && mSelectBuildUnit && mSelectBuildUnit.State == BuildingUnit.CurState.PickUp )
		{
			PlaceBuildUnit(mSelectBuildUnit);
			mSelectBuildUnit = null;
			return true;
		}

		if ( mSelectBuildUnit.State == BuildingUnit.CurState.Placed )
		{
			// A drag that started on a placed, unpicked unit moved the camera instead, so the
			// selection is simply dropped.
			if ( mIsMoved )
			{
				mSelectBuildUnit = null;
				return true;
			}
			Main.PData.BuildMap.PickUpBuildUnit(mSelectBuildUnit);
		}

		ShowGrids();

        BuildOperateBox.Show(mSelectBuildUnit, (type) =>
        {
            switch (type)
            {
                case BuildOperateBox.ButtonType.Remove:
                    RecycleBuildUnit(mSelectBuildUnit);
                    mSelectBuildUnit = null;
                    break;

                case BuildOperateBox.ButtonType.Place:
                    PlaceBuildUnit(mSelectBuildUnit);
                    mSelectBuildUnit = null;
                    break;

                case BuildOperateBox.ButtonType.Rotate:
                    // After rotating, the unit is re-snapped at its same map position so its
                    // footprint is recomputed, and the button states are refreshed.
                    mSelectBuildUnit.RotateValue++;
                    mSelectBuildUnit.SetPos(Main.PData.BuildMap.CalcLocalPosByMapPos(mSelectBuildUnit.GetPos()), false);
                    BuildOperateBox.ChangeBtnState(mSelectBuildUnit, mSelectBuildUnit.Template.CanRotate, IsUnitCanCopy(mSelectBuildUnit), IsUnitCanPlaced(mSelectBuildUnit), true);
                    break;

                case BuildOperateBox.ButtonType.Copy:
                    OnShowUnitArrowsHint();
                    break;
            }
        }, mSelectBuildUnit.Template.CanRotate, IsUnitCanCopy(mSelectBuildUnit), IsUnitCanPlaced(mSelectBuildUnit), true);
        
        return true;
    }
    /// <summary>
    /// Shows arrows for the free directions. Choosing one places the current unit (recycling it if
    /// it cannot stay), charges for a copy, and creates the copy with the same key and rotation,
    /// already picked up on the neighbouring cell. The arrows are offered again while the gem count
    /// still covers the price, which allows chained copies.
    /// </summary>
    protected void OnShowUnitArrowsHint()
    {
        mSelectBuildUnit.ShowCopyArrows(CalcUnitCanPlaceDicection(mSelectBuildUnit), (DIR) =>
        {
            int iKey = mSelectBuildUnit.Key;
            BuildingUnit.BuildingPos cpos = Main.PData.BuildMap.CalcTheMapPosOfAroundUnit(iKey.ToString(), mSelectBuildUnit.GetPos(), DIR);
            
            mSelectBuildUnit.HideCopyArrows();
            PlaceBuildUnit(mSelectBuildUnit, true,false);
            ShowGrids();
            
            BuyBuilding(mSelectBuildUnit.Template);

            mSelectBuildUnit = Main.PData.BuildMap.CreateBuildingUnit(iKey, mSelectBuildUnit.RotateValue, false);
            mSelectBuildUnit.State = BuildingUnit.CurState.PickUp;
            mSelectBuildUnit.NeedTouchEffect = false;
			// Copies do not reopen the shop when they are placed.
			mSelectBuildUnit.NeedOpenShop = false;
            DragObject dragObj = mSelectBuildUnit.gameObject.GetComponent<DragObject>();
            dragObj.OnTouchBegin += OnTouchBuildBegin;
            dragObj.OnTouchEnd += OnTouchBuildEnd;
            dragObj.OnMoving += OnBuildMoving;
            dragObj.collider.enabled = true;

            Main.PData.MoveZoomCamera.MoveToTarget(Main.PData.BuildMap.CalcLocalPosByMapPos(mSelectBuildUnit.SetPos(cpos, true)), new Vector2(0.5f, 0.3f));

            if (Singleton<GameManager>.Instance.QueryGemCount() >= mSelectBuildUnit.Template.GemPrice)
            {
                OnShowUnitArrowsHint();
            }
        });
    }
    /// <summary>
    /// The item is paid for immediately. If it is later dropped where it cannot fit, PlaceBuildUnit
    /// recycles it and refunds GemRecycle.
    /// </summary>
    protected void OnDragItemOut(BuildingShopItem item, int senderID)
    {
        if (mSelectBuildUnit)
        {
            mSelectBuildUnit.HideCopyArrows();
            PlaceBuildUnit(mSelectBuildUnit, false, true);
        }

        mBuildingShop.Close();
        BuildOperateBox.CloseAll();

		Main.PData.MoveZoomCamera.MoveSmoothness = Main.PData.OldCameraMoveSmoothness;

        BuyBuilding(item.Template);

        mSelectBuildUnit = Main.PData.BuildMap.CreateBuildingUnit(item.Key, 0, false);
        mSelectBuildUnit.State = BuildingUnit.CurState.PickUp;
        mSelectBuildUnit.NeedTouchEffect = false;
        DragObject dragObj = mSelectBuildUnit.gameObject.GetComponent<DragObject>();
        dragObj.OnTouchBegin += OnTouchBuildBegin;
        dragObj.OnTouchEnd += OnTouchBuildEnd;
        dragObj.OnMoving += OnBuildMoving;
        dragObj.collider.enabled = true;

        mIsMoved = true;
        // Hands the current touch to the new unit so the same finger that dragged the item out
        // keeps moving it. mIsMoved stops that release from auto-placing it.
        dragObj.OccupyEventFocus(senderID);

        mSelectBuildUnit.SetPos(Main.CalcHitPosByScreenRayToGround(UICamera.currentTouch.pos), true);
        Main.PData.MoveZoomCamera.SetCameraDisToGround(45);

        ShowGrids();

        // The sound is skipped while it is still playing, so rapid drags do not stack it.
        if (!Common.IsPlaySoundEffect("Main:036"))
        {
            Common.PlaySoundEffect("Main:036");
        }
    }

    /// <summary>
    /// Pauses the camera and drops any selection before the page transition switches back to the
    /// standard stage.
    /// </summary>
    protected void OnClickGoback()
    {
        Main.PData.MoveZoomCamera.Pause();

        OnTouchMapBegin(null);
        mBuildingShop.Hide();

        SwitchPage.Show(() =>
        {
            Main.SetSceneStage(MainScene.SceneStage.Standard);
        }, 1, 0f);

        Common.PlaySoundEffect("Main:024");
	}

	protected void BuyBuilding(BuildingTemplate bt)
	{
        Common.PlaySoundEffect("Main:025");

		Main.PData.PonyInfoBox.MinusGem(bt.GemPrice);
	}
	protected void SellBuilding(BuildingTemplate bt)
	{
        Common.PlaySoundEffect("Main:026");

		Main.PData.PonyInfoBox.AddGem(bt.GemRecycle,true);
	}
    /// <summary>
    /// Joins each unit's archive string with a trailing ';' (two units give "a;b;"). An empty map
    /// stores an empty string.
    /// </summary>
    protected void SaveBuildingArchives()
    {
        List<BuildingUnit> buildings = Main.PData.BuildMap.QueryBuildUnits();
        string strResult = string.Empty;
        for ( int i = 0; i < buildings.Count; i++ )
        {
            strResult += buildings[i].GetArchivesStr();
            strResult += ";";
        }
        Singleton<UserData>.Instance.SetValue("[BuildingUnits]",strResult);
    }

	protected void RecycleBuildUnit(BuildingUnit unit)
	{
        Common.PlaySoundEffect("Main:023");

		HideGrids();

		// Removing DragObject first stops further touches on a unit that is being destroyed.
		Destroy(unit.GetComponent<DragObject>());

		HOTween.Kill(unit.RendererRoot.transform);
		// It shrinks and spins a relative 360° between 0.3 and 0.6 s, and destroying the object
		// after 1 s lets that animation finish.
		HOTween.To(unit.RendererRoot.transform,0.3f,"localScale",Vector3.zero,false,EaseType.EaseInBack,0.3f);
		HOTween.To(unit.RendererRoot.transform, 0.3f, "localRotation", new Vector3(0, 360f, 0), true, EaseType.Linear, 0.3f);
		List<BuildingUnit.GridInfo> gridsList = unit.GridsList;
		for (int i = 0; i < gridsList.Count; i++)
		{
			HOTween.To(gridsList[i].GridObject.renderer.material, 0.3f, "color", new Color(0, 1, 0, 0), false, EaseType.Linear, 0);
		}
		SellBuilding(unit.Template);

		SaveBuildingArchives();
		Destroy(unit.gameObject, 1);
	}
	/// <summary>
	/// Acts only on a picked-up unit. It places the unit where it is if that spot fits. Otherwise
	/// it recycles the unit if it is new or forceRemoveIfCannotPlace is set, and if not, returns it
	/// to its last placement.
	/// </summary>
	protected void PlaceBuildUnit(BuildingUnit unit,bool forceRemoveIfCannotPlace = false, bool needAutoOpenBuildingShop = true)
	{
		HideGrids();
		if ( unit.State == BuildingUnit.CurState.PickUp )
		{
			if ( unit.IsNewBuilding && unit.NeedOpenShop && needAutoOpenBuildingShop)
			{
				mBuildingShop.Open();
			}

			if ( Main.PData.BuildMap.CanPlaceBuildUnit(unit, unit.GetPos()) )
			{
				Main.PData.BuildMap.PlaceBuildUnit(unit, unit.GetPos(), false);
				
				SaveBuildingArchives();
			}
			else if ( unit.IsNewBuilding || forceRemoveIfCannotPlace )
			{
				RecycleBuildUnit(unit);
			}
			else
			{
                 // The last rotation is restored before the last position, so the footprint
                 // matches the spot it came from.
                 if (unit.GetLastPlaceRotate() != unit.RotateValue)
                 {
                     unit.RotateValue = unit.GetLastPlaceRotate();
                 }

				Main.PData.BuildMap.PlaceBuildUnit(unit,unit.GetLastPlacePos(), true);

				Vector3 hitLocalPos = unit.collider.bounds.center;
				hitLocalPos.y = 0;

				Main.PData.MoveZoomCamera.MoveToTarget(hitLocalPos, new Vector2(0.5f, 0.3f));
				// This slower smoothness stays until OnTouchMapBegin or OnDragItemOut restores the
				// saved value.
				Main.PData.MoveZoomCamera.MoveSmoothness = 3;

			}
		}
	}

    protected void ShowGrids()
    {
        HOTween.Kill(Main.PData.GridsShower.renderer.material);
        HOTween.To(Main.PData.GridsShower.renderer.material, 0.3f, "color", new Color(1, 1, 1, 1), false, EaseType.Linear, 0);

        HOTween.Kill(mDarkMask.renderer.material);
        // The grid becomes opaque in 0.3 s, while the mask darkens to alpha 0.3 more slowly, over
        // 2 s.
        HOTween.To(mDarkMask.renderer.material, 2, "color", new Color(0, 0, 0, 0.3f), false, EaseType.Linear, 0);
    }
    protected void HideGrids()
    {
		HOTween.Kill(Main.PData.GridsShower.renderer.material);
		// The grid fade-out starts after 0.3 s; the mask clears at once.
		HOTween.To(Main.PData.GridsShower.renderer.material,0.3f,"color",new Color(1,1,1,0),false,EaseType.Linear,0.3f);

        HOTween.Kill(mDarkMask.renderer.material);
        HOTween.To(mDarkMask.renderer.material, 0.3f, "color", new Color(0, 0, 0, 0), false, EaseType.Linear, 0);
    }

    protected bool IsUnitCanPlaced(BuildingUnit unit)
    {
        // Tests mSelectBuildUnit at its current map position.
        return (Main.PData.BuildMap.CanPlaceBuildUnit(mSelectBuildUnit, mSelectBuildUnit.GetPos()));
    }
	protected int  CalcUnitCanPlaceDicection(BuildingUnit unit)
    {
        // The result is the OR of the direction values where a copy fits, for example Up | Right
        // when only those are free, and 0 when none are.
        int _result = 0;
        _result |= (Main.PData.BuildMap.CanPlaceBuildUnitInWhere(unit.Key.ToString(), unit.GetPos(), BuildingMap.UnitDirection.Up) ? (int)BuildingMap.UnitDirection.Up : 0);
        _result |= (Main.PData.BuildMap.CanPlaceBuildUnitInWhere(unit.Key.ToString(), unit.GetPos(), BuildingMap.UnitDirection.Left) ? (int)BuildingMap.UnitDirection.Left : 0);
        _result |= (Main.PData.BuildMap.CanPlaceBuildUnitInWhere(unit.Key.ToString(), unit.GetPos(), BuildingMap.UnitDirection.Right) ? (int)BuildingMap.UnitDirection.Right : 0);
        _result |= (Main.PData.BuildMap.CanPlaceBuildUnitInWhere(unit.Key.ToString(), unit.GetPos(), BuildingMap.UnitDirection.Down) ? (int)BuildingMap.UnitDirection.Down : 0);
        return _result;
    }
    protected bool IsUnitCanCopy(BuildingUnit unit)
    {
        bool _result = true;
        if (unit.Template.CanCopy)
        {
            // The result is true only if the template allows copying, gems cover the price, at
            // least one direction is free, and the unit itself fits where it is. For example, 5
            // gems against a price of 8 gives false.
            if (Singleton<GameManager>.Instance.QueryGemCount() < unit.Template.GemPrice || CalcUnitCanPlaceDicection(unit) == 0 || !IsUnitCanPlaced(unit))
            {
                _result = false;
            }
        }
        else
        {
            _result = false;
        }
        return _result;
    }
}
