/*
 * Shows a countdown label that slides in from the top-right anchor and, once it is in place, ticks
 * every second. Each tick, unless Pause is set, lowers Duration by one and rewrites the label.
 * Reaching 5 plays a warning sound. Reaching 0 or less plays the end sounds, stops the warning,
 * cancels ticking and raises OnTimeOver. Init must run before Duration is set, because the setter
 * writes to the label.
 */
using UnityEngine;
using Holoville.HOTween;

public class P007CountDownPanel : MonoBehaviour {

	public delegate void EventTimeOver ();
	public event EventTimeOver OnTimeOver = null;

	public UILabel mCountDownLable;

	protected int mCurrCount = 0;
	protected int mDuration = 60;
	public int Duration { 
		get { return mDuration; }
		set {
			mDuration = value;
			mCountDownLable.text = mDuration.ToString();
		}
	}
	public bool Pause { get; set; }
	
	public static P007CountDownPanel Generate() {
		GameObject obj = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P007/P007CountDownPanel", GameObject.Find("Screen_TopRight"), true);
		obj.transform.localPosition = new Vector3(50f, 0f, 0f);
		return obj.AddComponent<P007CountDownPanel>();
	}
	
	public void Init() {
		mCountDownLable = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "time").GetComponent<UILabel>();
		mCountDownLable.text = Duration.ToString();
	}

	public void Show() {
		HOTween.Kill(gameObject.transform);
		TweenParms parms = new TweenParms().Prop("localPosition", new Vector3(-225f, 0f, 0f)).Ease(EaseType.EaseOutBack).OnComplete(delegate {
			InvokeRepeating("Tick", 1.0f, 1.0f);
		});
		HOTween.To(gameObject.transform, 0.5f, parms);
	}
	
	public void Hide() {
		// Cancelling first means a hide during the slide-in still leaves Tick unscheduled only if
		// the show tween has already completed; Kill stops a pending show from scheduling it.
		CancelInvoke("Tick");
		HOTween.Kill(gameObject.transform);
		TweenParms parms = new TweenParms().Prop("localPosition", new Vector3(50f, 0f, 0f)).Ease(EaseType.EaseOutBack).OnComplete(delegate {
		});
		HOTween.To(gameObject.transform, 0.5f, parms);
	}

	private void Tick() {
		if (Pause) return;

		// This goes through the setter, which already updates the label, so the final write below
		// repeats it.
		Duration--;
		if (Duration == 5) Common.PlaySoundEffect("P007:011");
		if (Duration <= 0) {
			Common.PlaySoundEffect("P007:012");
			Common.PlaySoundEffect("P007:013");
			Common.StopSoundEffect("P007:011");
			CancelInvoke("Tick");
			if (OnTimeOver != null) OnTimeOver();
		}
		mCountDownLable.text = Duration.ToString();
	}
}
