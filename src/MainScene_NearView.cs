/*
 * Shows the pony in close-up. Entering moves the info box aside, turns the pony to face the
 * camera, disables its agent and fixes the camera on it. Stroking the pony adds up drag distance
 * and plays a caressed pose each time the total passes a threshold. Dragging across any building
 * moves the pony toward the ground point under the touch. Exiting removes these handlers, turns
 * the agent and building colliders back off and on as before, restores camera smoothness and puts
 * the info box back at its origin.
 */
using UnityEngine;
using System.Collections.Generic;
using TORVILOR;

public class MainScene_NearView : MainSceneStage
{
    /// <summary>
    /// Total drag distance over the pony since the last touch began or the last caress fired.
    /// </summary>
    protected float mTouchValue;
    protected Vector2 mLastTouchPos = Vector2.zero;
    
    public override void Init ()
    {
    }
    
    public override void OnStageEnter (Stage stage)
    {
        Main.PData.PonyInfoBox.transform.localPosition = Vector3.right * 600;
        Main.PData.MainPony.SetStage(MainPony.PonyStage.NearViewIdle, -1f);
        Main.PData.MainPony.DragObj.OnTouchBegin += OnTouchPonyBegin;
        Main.PData.MainPony.DragObj.OnMoving += OnPonyMoving;
        Main.PData.MainPony.DragObj.OnTouchEnd += OnTouchPonyEnd;
        
        Main.PData.MainPony.Agent.enabled = false;
        
        Main.PData.MainPony.transform.parent.gameObject.AddChild(Main.PData.MainPony.gameObject,false);
        // A fixed half-turn about the vertical axis, set in local space.
        Main.PData.MainPony.transform.localRotation = Quaternion.Euler(0,180,0);
        
        Main.ReloadCameraParams(Main.PData.NearViewCameraPosSign);
        Main.PData.MoveZoomCamera.Play(true);
        Main.PData.MoveZoomCamera.CanMove = false;
        Main.PData.MoveZoomCamera.CanZoom = false;
        
        // The camera target is set on the pony's position with a viewport point, then snapped to
        // that destination at once instead of easing there.
        Main.PData.MoveZoomCamera.MoveToTarget(Main.PData.MainPony.transform.position,new Vector2(0.5f,0.2f));
        Main.PData.MoveZoomCamera.FixPositionToDest();
        
        Main.PData.GridsShower.renderer.enabled = false;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnMoving += OnMapMoving;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchEnd += OnTouchMapEnd;
        
        List<BuildingUnit> buildUnits = Main.PData.BuildMap.QueryBuildUnits();
        for(int i=0; i<buildUnits.Count; i++)
        {
            DragObject dragObj = buildUnits[i].gameObject.GetComponent<DragObject>();
            dragObj.OnTouchBegin += OnTouchBuildBegin;
            dragObj.OnTouchEnd += OnTouchBuildEnd;
            dragObj.OnMoving += OnBuildMoving;
            // Building colliders are on only during this stage, so buildings receive drags here,
            // and exit turns them back off.
            dragObj.collider.enabled = true;
            
            buildUnits[i].NeedTouchEffect = true;
        }
    }
    
    public override void OnStageUpdate (Stage stage)
    {
    }
    
    public override void OnStageExit (Stage stage)
    {
        Main.PData.GridsShower.renderer.enabled = false;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnMoving -= OnMapMoving;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchEnd -= OnTouchMapEnd;
        
        Main.PData.MainPony.DragObj.OnTouchBegin -= OnTouchPonyBegin;
        Main.PData.MainPony.DragObj.OnMoving -= OnPonyMoving;
        Main.PData.MainPony.DragObj.OnTouchEnd -= OnTouchPonyEnd;
        
        Main.PData.MainPony.Agent.enabled = true;
        
        // Camera smoothness is taken from the saved value in the shared data when leaving.
        Main.PData.MoveZoomCamera.MoveSmoothness = Main.PData.OldCameraMoveSmoothness;
        
        List<BuildingUnit> buildUnits = Main.PData.BuildMap.QueryBuildUnits();
        for(int i=0; i<buildUnits.Count; i++)
        {
            DragObject dragObj = buildUnits[i].gameObject.GetComponent<DragObject>();
            dragObj.OnTouchBegin -= OnTouchBuildBegin;
            dragObj.OnTouchEnd -= OnTouchBuildEnd;
            dragObj.OnMoving -= OnBuildMoving;
            dragObj.collider.enabled = false;
        }
        
        Main.PData.PonyInfoBox.transform.localPosition = Vector3.zero;
    }
    
    protected bool OnTouchBuildBegin(DragObject sender)
    {
        return false;
    }
    
    protected bool OnBuildMoving(DragObject sender, Vector2 delta)
    {
        Main.PData.MainPony.MoveTo(Main.CalcHitPosByScreenRayToGround(UICamera.currentTouch.pos));
        return false;
    }
    
    protected bool OnTouchBuildEnd(DragObject sender)
    {
        return true;
    }
    
    protected bool OnTouchPonyBegin(DragObject sender)
    {
        mLastTouchPos = UICamera.currentTouch.pos.Pixel2Ngui();
        mTouchValue = 0f;
        return false;
    }
    
    protected bool OnPonyMoving(DragObject sender, Vector2 delta)
    {
        Vector2 thisTouchPos = UICamera.currentTouch.pos.Pixel2Ngui();
        
        // Drags add their delta lengths. For example, deltas of 250, 250 and 150 reach 650 on the
        // third move, which passes 600, plays the caress and starts the total again from zero.
        mTouchValue += delta.magnitude;
        
        if(mTouchValue > 600)
        {
            mTouchValue = 0f;
            Main.PData.MainPony.SetStage(MainPony.PonyStage.NearViewBodyCaressed,0.3f);
        }
        return false;
    }
    
    protected bool OnTouchPonyEnd(DragObject sender)
    {
        return true;
    }
    
    protected void OnTouchMapEnd(NGUIEventDelegate sender)
    {
    }
    
    protected void OnMapMoving(NGUIEventDelegate sender)
    {
    }
}
