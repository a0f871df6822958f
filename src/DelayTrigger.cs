/*
 * Raises OnTrigger once, passing this object, delay seconds after Start. Listeners must subscribe
 * before then.
 */
using UnityEngine;

public class DelayTrigger : MonoBehaviour 
{
	public delegate void EventTrigger(GameObject go);
	public event EventTrigger OnTrigger;
	public float delay = 1.0f;

	// Use this for initialization
	void Start () 
	{
		Invoke("OnStartTrigger",delay);
	}
	void OnStartTrigger()
	{
		if(OnTrigger != null)
		{
			OnTrigger(gameObject);
		}
	}
}
