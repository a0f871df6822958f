/*
 * Drives a candy that tweens to a given position, waits a per-type time, tweens back to mStartPos
 * and then destroys itself, unless an object named Arrow hits it first. A hit disables the
 * collider, replaces the running tween with a shrink, and reports the candy's id and object to
 * OnEventArrowTrigger. The hide returns to mStartPos, which nothing here sets, so it must be
 * filled in before ShowCandy runs.
 */
using UnityEngine;
using Holoville.HOTween;

[RequireComponent(typeof(BoxCollider))]
public class P007CandyAI : MonoBehaviour {

	public delegate void Event(int id, GameObject candy);
	public Event OnEventArrowTrigger = null;
	
	public int CurrCandyID = 0;
	public float mTime = 0f;
	public Vector3 mStartPos = Vector3.zero;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	protected void Init() {
		gameObject.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		// Maps the id to how long the candy stays out. Id 1 gives 4.5 s, ids 2 and 3 give 3.5 s,
		// and id 4 gives 2.5 s. Any other id keeps whatever mTime already holds, which is 0 by
		// default.
		switch (CurrCandyID) {
			case 1:
				mTime = 4.5f;
				break;
			case 2:
				mTime = 3.5f;
				break;
			case 3:
				mTime = 3.5f;
				break;
			case 4:
				mTime = 2.5f;
				break;
			default:
				break;
		}
	}
	
	public void ShowCandy(Vector3 pos) {
		HOTween.Kill(gameObject.transform);
		TweenParms parms = new TweenParms().Prop("position", pos).Ease(EaseType.EaseInOutBack).OnComplete(delegate {
			// mTime is read when the show tween completes, one second after ShowCandy was called,
			// not when the call was made.
			HideCandy(mTime);
		});
		HOTween.To(gameObject.transform, 1.0f, parms);
	}
	
	public void HideCandy(float delay) {
		HOTween.Kill(gameObject.transform);
		TweenParms parms = new TweenParms().Delay(delay).Prop("position", mStartPos).Ease(EaseType.EaseInOutBack).OnComplete(delegate {
			Destroy(gameObject);
		});
		HOTween.To(gameObject.transform, 1.0f, parms);
	}
	
	void OnCollisionEnter(Collision other) {
		if (other.collider.name == "Arrow") {
			gameObject.GetComponent<BoxCollider>().enabled = false;
			DestroyCandy();
			if (OnEventArrowTrigger != null) OnEventArrowTrigger(CurrCandyID, gameObject);
		}
	}
	
	protected void DestroyCandy() {
		// Kills the show or hide tween, so a show that ends later cannot start the hide and cut the
		// shrink short.
		HOTween.Kill(gameObject.transform);
		TweenParms parms = new TweenParms().Prop("localScale", Vector3.one * 0.01f).Ease(EaseType.EaseInOutBack).OnComplete(delegate {
			Destroy(gameObject, 2.0f);
		});
		HOTween.To(gameObject.transform, 0.35f, parms); 
	}
}
