/*
 * Drives a pony's idle and eating animations for the cooking scene. After the base start, it loops
 * idle, plays a one-shot idle variation every six seconds, and subscribes to the scene's
 * cook-completed event. That event cancels the variations and plays eat, and OnEventEatCompleted
 * is raised once eat finishes.
 */
using UnityEngine;

public class P003Pony : Pony {

	public delegate void PonyEvent ();

	public PonyEvent OnEventEatCompleted;

	public PonyEvent OnEventBeginToEat;

	public static P003Pony Replace(int key, GameObject parent)
	{
		return Pony.Replace<P003Pony> (key, parent);
	}

	public P003Scene P003Scene_{ get; set; }

	//First and first excuted func, must awake for arrangement. 
	protected override void SuperAwake ()
	{
		//FIRST : SHADER AND TEXTURE
		base.SuperAwake ();
	}

	//Seconde and second excuted func
	protected override void SuperStart ()
	{
		base.SuperStart ();

		// If starting the idle clip throws, the variation timer is not scheduled either; the error
		// is logged and setup continues.
		try
		{
			PlayAnimation("idle", WrapMode.Loop, 0.3f, 0.9f);
			InvokeRepeating("WaitForStandSit",3, 6);
		}
		catch
		{
			Debug.LogError("动画不存在");
		}
		
		InitEvent ();
	}

	protected void WaitForInit()
	{
		InitEffect ();
	}

	protected void InitEffect()
	{

	}

	protected void InitEvent ()
	{
		// P003Scene_ must be assigned before SuperStart runs, or this subscription fails.
		P003Scene_.OnEventCookCompleted += OnEventCookCompleted;
	}

	protected override void OnTick ()	
	{
		base.OnTick();
	}

	protected void WaitForStandSit()
	{
		// Returns 1 or 2, since the int maximum is excluded.
		var ri = Random.Range (1, 3);

		switch(ri)
		{
		case 1:
			PlayAnimation ("idle",WrapMode.Once, 0.3f, 0.6f);
			OnAnimationCompleted += OnAniSitSpc01Completed;
			break;
		case 2:
			PlayAnimation ("idle",WrapMode.Once, 0.3f, 0.6f);
			OnAnimationCompleted += OnAniSitSpc02Completed;
			break;
		}
	}

	protected void OnAniSitSpc01Completed()
	{
		PlayAnimation ("idle",WrapMode.Loop, 0.3f, 0.9f);
		// Each completion handler unsubscribes itself so it runs only once.
		OnAnimationCompleted -= OnAniSitSpc01Completed;
	}

	protected void OnAniSitSpc02Completed()
	{
		OnAnimationCompleted -= OnAniSitSpc02Completed;
		PlayAnimation ("idle", WrapMode.Loop, 0.3f, 0.9f);
	}

	protected void OnEventCookCompleted()
	{
		PonyMoveToEat ();
	}

	protected void OnAniEatCompleted()
	{
		PlayAnimation ("idle",WrapMode.Loop, 0.3f, 0.9f);
		OnAnimationCompleted -= OnAniEatCompleted;

		if (OnEventEatCompleted != null)
						OnEventEatCompleted ();
	}

	protected void PonyMoveToEat()
	{
		// Listeners are told before the eat clip starts. No idle variation cuts the eat clip short.
		if (OnEventBeginToEat != null)
						OnEventBeginToEat ();
		CancelInvoke("WaitForStandSit");

		PlayAnimation ("eat",WrapMode.Once, 0.3f, 0.9f);
		OnAnimationCompleted += OnAniEatCompleted;

		Debug.Log ("Eat Food !!!!!!");
	}

}
