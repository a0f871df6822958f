/*
 * Pushes the attached rigidbody forward once with a relative force on Start. On its first
 * collision it reports through OnEventArrow whether it hit an object named ControlObj, makes the
 * body kinematic and turns off its box collider. It then shrinks to a tenth of its size over 0.35
 * s and destroys itself.
 */
using UnityEngine;
using Holoville.HOTween;

[RequireComponent(typeof(Rigidbody))]
public class ArrowTrigger : MonoBehaviour {

	public delegate void Event(bool hitWall);
	public Event OnEventArrow = null;
	public float force = 0.0f;

	void Start () {
		gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * force,ForceMode.Force);
	}

	void OnCollisionEnter(Collision other) {
        if (OnEventArrow != null) OnEventArrow(other.collider.name == "ControlObj");
		gameObject.rigidbody.isKinematic = true;
		gameObject.GetComponent<BoxCollider>().enabled = false;
		DestroyArrow();
	}
	
	protected void DestroyArrow() {
		TweenParms parms = new TweenParms().Prop("localScale", Vector3.one * 0.1f).Ease(EaseType.EaseInOutBack).OnComplete(delegate {
			Destroy(gameObject);
		});
		HOTween.To(gameObject.transform, 0.35f, parms); 
	}
}
