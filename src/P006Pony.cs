/*
 * Drives the pony through the jump, heap and fly stages of P006 by mapping P006Scene events to
 * animation clips. P006Scene_ must be set before Init, which subscribes to the scene events and
 * finds the PonyEndPos002 marker under Art. Most reactions play a one-shot clip and add a handler
 * to the base OnAnimationCompleted. That handler removes itself, then loops the next clip. Some
 * handlers then call back into the scene or raise the public PonyEvent delegates.
 */
using UnityEngine;
using Holoville.HOTween;

public class P006Pony : Pony {
	
	/// <summary>
	/// The new modifier hides the base statics, so callers get a P006Pony-typed result from the
	/// generic base factories.
	/// </summary>
	public static new P006Pony Replace(int key, GameObject parent)
	{
		return Pony.Replace<P006Pony>(key, parent);
	}

	public static new P006Pony Create(int key, GameObject parent)
	{
		return Pony.Create<P006Pony>(key, parent);
	}

	protected GameObject PonyEndPos002;

	public P006Scene P006Scene_ { get; set; }

    protected override void SuperAwake()
    {
        base.SuperAwake();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
    }

    public void Init()
    {
        InitEvent();
        InitEffect();
		InitPos();
    }

    protected void InitEffect()
    {

    }

	protected void InitPos()
	{
        PonyEndPos002 = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("Art"), "PonyEndPos002");
	}

    protected void InitEvent()
    {
        P006Scene_.OnEventJumpSuceess += OnEventJumpSuceess;
        P006Scene_.OnEventJumpFailure += OnEventJumpFailure;
        P006Scene_.OnEventClickJumpBtn += OnEventClickJumpBtn;

        P006Scene_.OnEventClickScreen += OnEventClickScreen;
        P006Scene_.OnEventScreenFadeOver += OnEventScreenFadeOver; 
        P006Scene_.OnEventHeapSuccess += OnEventHeapSuccess;

        P006Scene_.OnFlyMoveUp += OnFlyMoveUp;
        P006Scene_.OnFlyMoveDown += OnFlyMoveDown;
        P006Scene_.OnFlyMoveRight += OnFlyMoveRight;
        P006Scene_.OnFlyMoveLeft += OnFlyMoveLeft;

        P006Scene_.OnEventFlyMiss += OnEventFlyMiss;
        P006Scene_.OnEventFlySuccess += OnEventFlySuccess;
    }

    protected override void OnTick()
    {
        base.OnTick();
    }
    public void JumpStart()
    {
        PlayAnimation("rush", WrapMode.Loop, 0.3f, 0.6f);
    }

    protected void OnEventClickJumpBtn()
    {
        PlayAnimation("jump", WrapMode.Once, 0.6f, 0.6f);
        OnAnimationCompleted += OnAniJumpFenceCompleted;
    }

    protected void OnAniJumpFenceCompleted()
    {
        // Removing itself first makes this a one-shot handler; otherwise it would run again at the
        // end of every later clip.
        OnAnimationCompleted -= OnAniJumpFenceCompleted;
        PlayAnimation("rush", WrapMode.Loop, 0.6f, 0.6f);
    }

    protected void OnEventJumpSuceess()
    {
        Common.PlaySoundEffect("P006:001");
        // Success and failure play the same sound and differ in clip. After either clip, the pony
        // returns to a looping rush, and success adds one more sound.
        PlayAnimation("jumpPerfect", WrapMode.Once, 0.15f, 1);
        OnAnimationCompleted += OnAniJumpSuceessCompleted;
        Debug.Log("Jump Suceess!!!");
    }

    protected void OnEventJumpFailure()
    {
        Common.PlaySoundEffect("P006:001");
        PlayAnimation("jumpmiss", WrapMode.Once, 0.15f, 1);
        OnAnimationCompleted += OnAniJumpFailureCompleted;
        Debug.Log("Jump Failure!!!");
    }

    protected void OnAniJumpSuceessCompleted()
    {
        OnAnimationCompleted -= OnAniJumpSuceessCompleted;
        PlayAnimation("rush", WrapMode.Loop, 0.15f, 0.9f);
        
        Common.PlaySoundEffect("P006:006");
    }

    protected void OnAniJumpFailureCompleted()
    {
        OnAnimationCompleted -= OnAniJumpFailureCompleted;
        PlayAnimation("rush", WrapMode.Loop, 0.15f, 0.9f);
    }

    public void GrassheapStart()
    {
        // Reshapes the body collider and adds a hoof collider on location_shoes_03 for the heap
        // stage. Each call to GrassheapStart adds another BoxCollider to that child.
        gameObject.GetComponent<BoxCollider>().center = new Vector3(0,0.61f,0.15f);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(0.6f,0.5f,0.72f);

        BoxCollider hoofCollider = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_shoes_03").AddComponent<BoxCollider>();
        hoofCollider.center = new Vector3(0.12f,0.15f,-0.05f);
        hoofCollider.size = new Vector3(0.35f,0.2f,0.31f);

        PlayAnimation("idle", WrapMode.Loop, 0.3f, 0.9f);
    }

    protected void OnEventClickScreen()
    {
        try
        {
            // A kick that is already playing is not restarted. Any exception from these calls is
            // caught and logged instead of propagating.
            if (!IsPlaying("kick"))
            {
                PlayAnimation("kick", WrapMode.Once, 0.1f, 0.9f);
            }
            OnAnimationCompleted += OnAniKickCompleted;
        }
        catch
        {
            Debug.LogError("kick动画不存在！！！");
        }
    }

    protected void OnAniKickCompleted()
    {
        OnAnimationCompleted -= OnAniKickCompleted;
        PlayAnimation("kick_idle", WrapMode.Loop, 0.3f, 0.9f);
    }

    protected void OnEventScreenFadeOver()
    {
        PonyMoveForward();
    }
    protected void OnEventHeapSuccess()
    {
        PlayAnimation("enjoy", WrapMode.Once, 0.6f, 0.6f);
        OnAnimationCompleted += OnAniEnjoyCompleted;
    }

    protected void OnAniEnjoyCompleted()
    {
        OnAnimationCompleted -= OnAniEnjoyCompleted;
        // After the enjoy clip ends, control passes to the scene's fly stage.
        P006Scene_.GotoFly();
    }

    protected void PonyMoveForward()
    {
        PlayAnimation("rush", WrapMode.Loop, 0.15f, 0.9f);
        // Killing first lets the 2 s linear tween to PonyEndPos002 take sole control of position
        // and rotation. On arrival the pony idles, the scene starts emitting heaps, and dragging
        // is enabled.
        HOTween.Kill(gameObject.transform);
        TweenParms tParm = new TweenParms();
        tParm.Prop("position", PonyEndPos002.transform.position);
        tParm.Prop("rotation", PonyEndPos002.transform.rotation);
        tParm.Ease(EaseType.Linear);
        tParm.OnComplete(() => {
            PlayAnimation("kick_idle", WrapMode.Loop, 0.3f, 0.9f);
            P006Scene_.StartEmitGrasseap(2);
            P006Scene_.SetDragGrassheapEnable(true);
        });
        HOTween.To(gameObject.transform, 2, tParm);

    }

    public void FlyStart()
    {
        PlayAnimation("fly_idle", WrapMode.Loop, 0.3f, 0.6f);
    }

    public void PonyFlySpc()
    {
        PlayAnimation("flySpc_02", WrapMode.Loop, 0.3f, 0.9f);
        OnAnimationCompleted += OnAniFlySpcCompleted;
    }

    protected void OnAniFlySpcCompleted()
    {
        OnAnimationCompleted -= OnAniFlySpcCompleted;
        PlayAnimation("fly_idle", WrapMode.Loop, 0.1f, 0.9f);
        // Listeners are optional; each PonyEvent is checked for null before it is raised.
        if (OnEventSpcCompleted != null)
        {
            OnEventSpcCompleted();
        }
    }

    public delegate void PonyEvent();

    public PonyEvent OnEventSpcCompleted;
    public PonyEvent OnEventMissCompleted;
    public PonyEvent OnEventSuccessCompleted;

    protected void OnEventFlyMiss()
    {
        PlayAnimation("fly_miss", WrapMode.Once, 0.1f, 0.9f);
        OnAnimationCompleted += OnAniDizzyCompleted;
    }

    protected void OnAniDizzyCompleted()
    {
        OnAnimationCompleted -= OnAniDizzyCompleted;
        PlayAnimation("fly_idle", WrapMode.Loop, 0.3f, 0.9f);
        if (OnEventMissCompleted != null)
        {
            OnEventMissCompleted();
        }
    }

    protected void OnEventFlySuccess() 
    {
        // Success has no clip of its own. It switches straight to fly_idle and raises
        // OnEventSuccessCompleted synchronously.
        OnEventFlyAniCompleted();
    }

    protected void OnEventFlyAniCompleted()
    {
        PlayAnimation("fly_idle", WrapMode.Loop, 0.3f, 0.9f);
        if (OnEventSuccessCompleted != null)
            OnEventSuccessCompleted();
    }

    protected void OnFlyMoveUp(DragObject sender)
    {
    }

    protected void OnFlyMoveDown(DragObject sender)
    {
    }

    protected void OnFlyMoveRight(DragObject sender)
    {
    }

    protected void OnFlyMoveLeft(DragObject sender)
    {
    }
}
