/*
 * Runs the adventure stage of the main scene. On entry it slides the UI away, flies the camera to
 * a marked view, moves the pony onto a spawn point and then starts game P001 after a delay. Init
 * hides the cloud and hooks touch handlers on the entrance building only once P001 is completed.
 * Those three handlers share mIsMoved, so a tap on the building enters the game directly while a
 * drag only plays a sound. OnStageEnter uses mAdventureCloud, so Init must have run first.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class MainScene_Adventure : MainSceneStage
{
    /// <summary>
    /// Resolved by a fixed hierarchy path in Init; renaming or moving that object makes Init fail
    /// at GetComponent.
    /// </summary>
    protected ParticleSystem mAdventureCloud;
	/// <summary>
	/// Cleared on touch begin, set by any movement, and read at touch end to tell a tap from a
	/// drag.
	/// </summary>
	protected bool mIsMoved;

	public override void Init()
	{
        mAdventureCloud = GameObject.Find("Art/AdvEntranceBuild/CloudRoot/MainAdvEnter").GetComponent<ParticleSystem>();
        // Before P001 is completed the cloud stays visible and the building gets no touch
        // handlers, so it cannot be tapped into.
        if (Singleton<GameManager>.Instance.IsGameCompleted(PageNumber.P001))
        {
            mAdventureCloud.gameObject.SetActive(false);

            DragObject dragObj = Main.PData.AdvEntranceBuild.GetComponent<DragObject>();
            dragObj.OnTouchBegin += OnTouchEnterPointBegin;
            dragObj.OnTouchEnd += OnTouchEnterPointEnd;
            dragObj.OnMoving += OnEnterPointMoving;
        }
	}

    protected void MoveOutAllUI()
    {
        // hideTime is passed as each tween's delay and showTime as its duration. Every element
        // starts moving after 0.3 s and arrives 0.6 s later, with EaseInBack.
        float hideTime = 0.3f;
        float showTime = 0.6f;

        Main.PData.EditButton.SetActive(true);
        HOTween.To(Main.PData.PonyInfoBox.transform,showTime,"localPosition",new Vector3(280,0,0),false,EaseType.EaseInBack,hideTime);

        // Any running tween on this transform is killed first so two tweens do not fight over
        // localPosition.
        HOTween.Kill(Main.PData.EditButton.transform);
        HOTween.To(Main.PData.EditButton.transform,showTime,"localPosition",new Vector3(-64, 64, 0),false,EaseType.EaseInBack,hideTime);

        HOTween.Kill(Main.PData.ViewSwitchButton.transform);
        HOTween.To(Main.PData.ViewSwitchButton.transform,showTime,"localPosition",new Vector3(128,0,0),false,EaseType.EaseInBack,hideTime);

        HOTween.To(Main.GetGameMenu().transform,showTime,"localPosition",new Vector3(-110,0,0),false,EaseType.EaseInBack,hideTime);

        HOTween.To(Main.PData.GameBox.transform, showTime, "localPosition", new Vector3(0, 100, 0), false, EaseType.EaseInBack, hideTime);

        Main.PData.FlyEnterButton.Hide(hideTime, showTime);
    }

	/// <summary>
	/// Position and rotation go into one transform tween that carries the callback. Field of view
	/// needs its own tween on the Camera with the same duration, delay and ease, so both finish
	/// together.
	/// </summary>
	protected void MoveCamera(CameraParams dest,float duration,float delay,TweenDelegate.TweenCallback callback = null,EaseType easeType = EaseType.Linear)
	{
        Common.PlaySoundEffect("Main:012");

		// Stops any earlier camera flight so only the new destination is animated.
		HOTween.Kill(Camera.main.transform);
		TweenParms tp = new TweenParms();
		tp.Prop("position",dest.transform.position);
		tp.Prop("rotation",dest.transform.rotation);
		tp.Delay(delay);
		tp.Ease(easeType);
		tp.OnComplete(callback);

		HOTween.To(Camera.main.transform,duration,tp);
		HOTween.To(Camera.main,duration,"fieldOfView",dest.FieldOfView,false,easeType,delay);
	}

    public override void OnStageEnter(TORVILOR.Stage stage)
	{
        MoveOutAllUI();
        mAdventureCloud.Stop();

        //改变返回按钮的贴图
        GameObject gobackGO = WJUtils.FindGameObjectByName(Main.GetGameMenu(), "Goback");
        gobackGO.GetComponent<UIButton>().normalSprite = "but_home";
        gobackGO.GetComponent<UISprite>().spriteName = "but_home";

        // Free camera control is turned off so it does not fight the scripted camera flight.
        Main.PData.MoveZoomCamera.enabled = false;

        Main.PData.MainPony.SetStage(MainPony.PonyStage.AdventureIdle, -1);
        // The navigation agent is disabled so it does not pull the pony while tweens move it.
        Main.PData.MainPony.Agent.enabled = false;

        GameObject ponyPos = GameObject.Find("Art/AdvEntranceBuild/PonySpawn/Pony");

        // The camera arrives 3 s after stage entry (1 s delay plus 2 s flight), and only then does
        // the pony part start.
        MoveCamera(Main.PData.AdventureCameraPosSign.GetComponent<CameraParams>(), 2, 1, () =>
            {
                Main.PData.MainPony.SetStage(MainPony.PonyStage.AdventureFly, -1);
                Main.PData.MainPony.HideShadow(0.3f);

                //角色回到固有位置
                HOTween.Kill(Main.PData.MainPony.transform);

                // The pony is parented under the spawn point. The tween below then moves the spawn
                // point itself, not the pony, to its parent's origin over 1.5 s, carrying the pony
                // with it.
                WJUtils.AddChild(ponyPos, Main.PData.MainPony.gameObject, true);
                TweenParms tp = new TweenParms();
                tp.Prop("localPosition",Vector3.zero);
                tp.Ease(EaseType.EaseInOutSine);
                tp.OnComplete(() =>
                {
                    // OnEnterGame is called by name through Invoke, so renaming it silently breaks
                    // entry. Timeline: 3 s camera, 1.5 s pony, 1.5 s wait, so the game starts
                    // about 6 s after the stage is entered.
                    Invoke("OnEnterGame", 1.5f);
                    Main.PData.MainPony.SetStage(MainPony.PonyStage.AdventureIdle, -1);
                    Main.PData.MainPony.ShowShadow();
                });
                HOTween.To(ponyPos.transform,1.5f,tp);

                //摄像机向前移动
                HOTween.To(Camera.main.transform,2,"position",Camera.main.transform.position + Camera.main.transform.forward * 2,false,EaseType.EaseInOutSine,1);

            } , EaseType.EaseInOutSine);
    }
    public override void OnStageUpdate(TORVILOR.Stage stage)
	{

	}
    public override void OnStageExit(TORVILOR.Stage stage)
	{

	}

    /// <summary>
    /// Uses the same page id that Init checks for completion.
    /// </summary>
    protected void OnEnterGame()
    {
        Singleton<GameManager>.Instance.EnterGame("P001");
    }

    protected bool OnTouchEnterPointBegin(DragObject sender)
    {
        Common.PlaySoundEffect("Main:027");

        mIsMoved = false;
        return false;
    }
    protected bool OnTouchEnterPointEnd(DragObject sender)
    {
        if (mIsMoved)
        {
            // A drag only plays a release sound. For example, touch begin, one OnMoving, then
            // touch end gives this branch; touch begin then touch end with no move enters the
            // game.
            Common.PlaySoundEffect("Main:028");
        }else
        {
            OnEnterGame();
        }
        return false;
    }
    protected bool OnEnterPointMoving(DragObject sender, Vector2 delta)
    {
        mIsMoved = true;
        return false;
    }
}
