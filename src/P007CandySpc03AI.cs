/*
 * Runs a timed special candy by itself. Start sizes the box collider, scales the candy up over 0.5
 * s and plays a sound, then after mTime seconds (6 by default) shrinks it to a tenth and destroys
 * it. An object named Arrow that hits it first disables the collider, kills the running tween and
 * shrinks it instead, then reports CurrCandyID and the object to OnEventArrowTrigger.
 */
using UnityEngine;
using Holoville.HOTween;

[RequireComponent(typeof(BoxCollider))]
public class P007CandySpc03AI : MonoBehaviour {

	public delegate void Event(int id, GameObject candy);
	public Event OnEventArrowTrigger = null;
	
	public int CurrCandyID = 0;
	public float mTime = 6.0f;


	// Use this for initialization
	void Start () {
		Init();
	}
	
	protected void Init() {
		gameObject.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		ShowCandy();
	}
	
	public void ShowCandy() {
		HOTween.Kill(gameObject.transform);
		TweenParms parms = new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseInOutBack).OnComplete(delegate {
			Common.PlaySoundEffect("P007:006");
			HideCandy(mTime);
		});
		HOTween.To(gameObject.transform, 0.5f, parms);
	}
	
	public void HideCandy(float delay) {
		// This sound plays as soon as HideCandy is called, not when the delayed shrink starts.
		// When it is called from ShowCandy, it plays right after the show sound.
		Common.PlaySoundEffect("P007:007");
		HOTween.Kill(gameObject.transform);
		TweenParms parms = new TweenParms().Delay(delay).Prop("localScale", Vector3.one * 0.1f).Ease(EaseType.EaseInOutBack).OnComplete(delegate {
			Destroy(gameObject);
		});
		HOTween.To(gameObject.transform, 0.5f, parms);
	}
	
	void OnCollisionEnter(Collision other) {
		if (other.collider.name == "Arrow") {
			gameObject.GetComponent<BoxCollider>().enabled = false;
			DestroyCandy();
			if (OnEventArrowTrigger != null) OnEventArrowTrigger(CurrCandyID, gameObject);
		}
	}
	
	protected void DestroyCandy() {
		HOTween.Kill(gameObject.transform);
		TweenParms parms = new TweenParms().Prop("localScale", Vector3.one * 0.01f).Ease(EaseType.EaseInOutBack).OnComplete(delegate {
			Destroy(gameObject, 2.0f);
		});
		HOTween.To(gameObject.transform, 0.35f, parms); 
	}
}
