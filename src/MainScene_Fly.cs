/*
 * Runs a timed flying round for the main pony. Entering the stage lifts the pony to the flying
 * height and sets the agent's flying speed. Drags on the pony or the map steer it toward the point
 * under the touch. It also starts a one-second tick that fills the countdown and now and then
 * spawns a pickup into a free spawn point. When the tick count runs out, further steering is
 * blocked and the page switch returns the scene to the standard stage. Exiting undoes these
 * settings and destroys leftover pickups. Init must run before entering, because entering uses the
 * countdown and spawn points it creates.
 */
using UnityEngine;
using System.Collections.Generic;
using TORVILOR;

public class MainScene_Fly : MainSceneStage
{
    protected UITexture mCloud;
    protected GameObject mFlyTriggerRoot;
    /// <summary>
    /// The spawn points are the direct children of the scene object named _TriggerRoot, collected
    /// once in Init; a point counts as occupied while it has a child of its own.
    /// </summary>
    protected List<GameObject> mTriggerLocations;
    
    /// <summary>
    /// Live pickups: raised when one is spawned, lowered by the leave-map callback, and reset to
    /// zero on each entry.
    /// </summary>
    protected int mTriggerCount;
    protected int mTickTimes;
    
    protected FlyModeCountDown mFlyModeCountDown;
    
    protected bool mGemHasAppeared;
    /// <summary>
    /// Set once time runs out; after that both drag handlers stop moving the pony.
    /// </summary>
    protected bool mIsFlyingOver;
    
    public override void Init ()
    {
        mFlyModeCountDown = FlyModeCountDown.Create();
        
        mFlyTriggerRoot = GameObject.Find("_TriggerRoot");
        mTriggerLocations = new List<GameObject>();
        
        for(int i=0; i<mFlyTriggerRoot.transform.childCount; i++)
        {
            mTriggerLocations.Add(mFlyTriggerRoot.transform.GetChild(i).gameObject);
        }
    }
    
    protected void InitTriggers()
    {
        mTriggerCount = 0;
        mTickTimes = 0;
        
        // The first tick fires one second after entry and then every second until time runs out or
        // the stage exits.
        InvokeRepeating("OnFlyModeTick",1f,1f);
        
        mGemHasAppeared = false;
        mIsFlyingOver = false;
    }
    
    /// <summary>
    /// Each point is only filled while it has no child, so only its first child is removed here.
    /// </summary>
    protected void DestroyAllTriggers()
    {
        for(int i=0; i<mTriggerLocations.Count; i++)
        {
            if(mTriggerLocations[i].transform.childCount > 0)
            {
                Object.Destroy(mTriggerLocations[i].transform.GetChild(0).gameObject);
            }
        }
        CancelInvoke("OnFlyModeTick");
    }
    
    public override void OnStageEnter (Stage stage)
    {
        InitTriggers();
        
        Main.ReloadCameraParams(Main.PData.FlyCameraPosSign);
        Main.PData.MoveZoomCamera.Play(true);
        Main.PData.MoveZoomCamera.CanMove = false;
        Main.PData.MoveZoomCamera.CanZoom = false;
        
        Main.PData.MainPony.HideShadow(0.3f);
        
        // The agent is switched off while the pony's height is set directly on the transform, and
        // switched back on below with the flying speed and acceleration.
        Main.PData.MainPony.collider.isTrigger = false;
        Main.PData.MainPony.Agent.enabled = false;
        
        Vector3 pos = Main.PData.MainPony.transform.localPosition;
        pos.y = Main.PonyFlyHeight;
        Main.PData.MainPony.transform.localPosition = pos;
        Main.PData.MainPony.SetStage(MainPony.PonyStage.FlyIdle, -1f);
        
        Main.PData.MainPony.DragObj.OnMoving += OnPonyMoving;
        Main.PData.MainPony.DragObj.OnTouchEnd += OnTouchPonyEnd;
        // The ground plane is raised to the flying height for this stage; exit puts it back
        // through the origin.
        Main.PData.GroundPlane.SetNormalAndPosition (Vector3.up, new Vector3(0, Main.PonyFlyHeight, 0));
        
        Main.PData.MainPony.Agent.enabled = true;
        Main.PData.MainPony.Agent.speed = Main.PonyFlySpeed;
        Main.PData.MainPony.Agent.acceleration = Main.PonyFlyAcceleration;
        
        Main.PData.GridsShower.renderer.enabled = false;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnMoving += OnMapMoving;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchEnd += OnTouchMapEnd;
        
        Common.PlaySoundEffect("Main:014");
        InvokeRepeating("OnRandomPlayDubbing",8f,8f);
        
        WJUtils.FindGameObjectByName(GameObject.Find("Art"), "MysteriousPony").SetActive(false);
        Main.GetGameMenu().SetActive(false);
        Main.PData.GameBox.gameObject.SetActive(false);
        
        mFlyModeCountDown.Show();
        mFlyModeCountDown.Schedule = 0f;
        
        Main.PData.ViewSwitchButton.gameObject.SetActive(false);
        
        Main.PData.FlyEnterButton.ResetCD();
    }
    
    public override void OnStageUpdate (Stage stage)
    {
        // Runs every frame with the pony's current world position, so the camera follows it as it
        // flies.
        Main.PData.MoveZoomCamera.LimitTargetInViewPortRegion(Main.PData.MainPony.transform.position, 0.3f, 0.2f, 0.7f, 0.6f);
    }
    
    public override void OnStageExit (Stage stage)
    {
        Common.ShowChartBoost(true,false,WJUtils.ChartboostLocation.LevelComplete);
        
        CancelInvoke("OnRandomPlayDubbing");
        DestroyAllTriggers();
        
        Main.PData.MainPony.ShowShadow();
        
        Main.PData.MainPony.collider.isTrigger = true;
        Main.PData.MainPony.Agent.enabled = true;
        Main.PData.MainPony.StopSlowdown();
        Main.PData.GroundPlane.SetNormalAndPosition (Vector3.up, Vector3.zero);
        Main.PData.MainPony.DragObj.OnMoving -= OnPonyMoving;
        Main.PData.MainPony.DragObj.OnTouchEnd -= OnTouchPonyEnd;
        
        Main.PData.MainPony.Agent.speed = Main.PonyRoamMaxSpeed;
        Main.PData.MainPony.Agent.acceleration = Main.PonyRoamAcceleration;
        
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnMoving -= OnMapMoving;
        Main.PData.GridsShower.GetComponent<NGUIEventDelegate>().OnTouchEnd -= OnTouchMapEnd;
        
        WJUtils.FindGameObjectByName(GameObject.Find("Art"), "MysteriousPony").SetActive(true);
        Main.GetGameMenu().SetActive(true);
        Main.PData.GameBox.gameObject.SetActive(true);
        
        mFlyModeCountDown.Hide();
    }
    
    private void OnRandomPlayDubbing()
    {
        Common.PlaySoundEffect("Flymode:03");
    }
    
    protected void OnTouchMapEnd(NGUIEventDelegate sender)
    {
        // The map handler ignores its sender and reads the current touch itself, so passing null
        // is enough.
        OnMapMoving(null);
    }
    
    protected void OnMapMoving(NGUIEventDelegate sender)
    {
        if(mIsFlyingOver) return;
        
        Main.PData.MainPony.MoveTo(Main.CalcHitPosByScreenRayToGround(UICamera.currentTouch.pos));
    }
    
    protected bool OnPonyMoving(DragObject sender, Vector2 delta)
    {
        if(mIsFlyingOver) return false;
        
        Main.PData.MainPony.MoveTo(Main.CalcHitPosByScreenRayToGround(UICamera.currentTouch.pos));
        return false;
    }
    
    protected bool OnTouchPonyEnd(DragObject sender)
    {
        return true;
    }
    
    protected void OnFlyModeTick()
    {
        // Ticks are not counted while any popup is open, so the round pauses.
        if(PopupBoxBase.PopupCount > 0) return;
        
        mTickTimes++;
        // Because the check is strictly greater, the round ends one tick after the count is
        // reached. With a limit of 60, ticks 1 to 60 fill the countdown up to 1.0, and tick 61
        // ends the round.
        if(mTickTimes > Main.PonyFlyingTickTimes)
        {
            mIsFlyingOver = true;
            CancelInvoke("OnFlyModeTick");
            SwitchPage.Show(new ED_Void(()=>{
                Main.SetSceneStage(MainScene.SceneStage.Standard);}),1f,6f);
            Common.StopSoundEffect("Flymode:03");
            Common.PlaySoundEffect("Flymode:05");
            CancelInvoke("OnRandomPlayDubbing");
            mFlyModeCountDown.Flash();
        }
        else
        {
            mFlyModeCountDown.Schedule = mTickTimes/(float)Main.PonyFlyingTickTimes;
            // Spawning is tried only on multiples of the interval. With an interval of 5, that is
            // ticks 5, 10, 15 and so on, and only while fewer than the maximum pickups are live.
            if(mTickTimes % Main.FlyObjectInterval == 0)
            {
                if(mTriggerCount < Main.MaxFlyObjectCount)
                {
                    OnCreateTrigger();
                }
            }
        }
    }
    
    protected void OnCreateTrigger()
    {
        List<GameObject> emptyLocations = null;
            
        emptyLocations = new List<GameObject>();
        
        for(int i=0; i<mTriggerLocations.Count; i++)
        {
            if(mTriggerLocations[i].transform.childCount == 0)
            {
                emptyLocations.Add(mTriggerLocations[i]);
            }
        }
        
        GameObject triggerLocation = null;
        // Picks random free points and drops each one closer than 3 units to the pony on the
        // ground plane. For example, with the pony at (0,5,0), a point at (2,0,2) is about 2.83
        // away and is rejected.
        while(emptyLocations.Count > 0)
        {
            int index = UnityEngine.Random.Range(0,emptyLocations.Count);
            triggerLocation = emptyLocations[index];
            
            Vector3 location = triggerLocation.transform.position;
            location.y = 0;
            Vector3 ponyLocation = Main.PData.MainPony.transform.position;
            ponyLocation.y = 0;
            
            if((location - ponyLocation).magnitude > 3f)
            {
                break;
            }
            emptyLocations.RemoveAt(index);
            triggerLocation = null;
        }
        
        // No empty slot far enough from the pony: nothing spawns and nothing is counted.
        if(triggerLocation == null) return;
        // The count rises with each pickup created, and only OnTriggerLeaveMap lowers it.
        mTriggerCount++;
        
        // The upper bound of Unity's integer Random.Range is exclusive, so the keys run from 1001
        // to 1014. The template's type decides which kind of pickup is built.
        string templateKey = UnityEngine.Random.Range(1001,1015).ToString();
        switch(MainTriggerTemplate.Tem(templateKey).type)
        {
            case 1: SugarTrigger.Create(templateKey,triggerLocation,Main,OnTriggerLeaveMap);break;
            case 2:
            GemTrigger.Create(templateKey,triggerLocation,Main,OnTriggerLeaveMap);
            // The sound plays only for the first gem of each round, because InitTriggers clears
            // the flag on entry.
            if(!mGemHasAppeared)
            {
                mGemHasAppeared = true;
                Common.PlaySoundEffect("Flymode:02");
            }break;
            case 3: WhiteCloudTrigger.Create(templateKey,triggerLocation,Main,OnTriggerLeaveMap);break;
            case 4: DarkCloudTrigger.Create(templateKey,triggerLocation,Main,OnTriggerLeaveMap);break;
        }
    }
    
    protected void OnTriggerLeaveMap()
    {
        mTriggerCount--;
    }
}
