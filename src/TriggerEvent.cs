/*
 * Passes Unity's trigger and collision callbacks on as C# events, so other code can react to this
 * object's physics contacts without adding its own component. Each callback raises its event only
 * when at least one handler is subscribed. Trigger events receive the other Collider, while
 * collision events receive the full Collision data.
 */
using UnityEngine;

public class TriggerEvent : MonoBehaviour
{
	public delegate void EventTriggerEnter( Collider collider );
	public delegate void EventTriggerExit( Collider collider );
	public delegate void EventTriggerStay( Collider collider );
	public delegate void EventCollisionEnter( Collision collision );
	public delegate void EventCollisionExit( Collision collision );
	public delegate void EventCollisionStay( Collision collision );
	
	public event EventTriggerEnter OnEventTriggerEnter;
	public event EventTriggerStay OnEventTriggerStay;
	public event EventTriggerExit OnEventTriggerExit;
	public event EventCollisionEnter OnEventCollisionEnter;
	public event EventCollisionStay OnEventCollisionStay;
	public event EventCollisionExit OnEventCollisionExit;
	
	void OnTriggerEnter( Collider other )
	{
		if( OnEventTriggerEnter != null )
		{
			OnEventTriggerEnter( other );
		}
	}
	
	void OnTriggerStay( Collider other )
	{
		if( OnEventTriggerStay != null )
		{
			OnEventTriggerStay( other );
		}
	}
	
	void OnTriggerExit( Collider other )
	{
		if( OnEventTriggerExit != null )
		{
			OnEventTriggerExit( other );
		}
	}
	
	void OnCollisionEnter( Collision other )
	{
		if( OnEventCollisionEnter != null )
		{
			OnEventCollisionEnter( other );
		}
	}
	
	void OnCollisionStay( Collision other )
	{
		if( OnEventCollisionStay != null )
		{
			OnEventCollisionStay( other );
		}
	}
	
	void OnCollisionExit( Collision other )
	{
		if( OnEventCollisionExit != null )
		{
			OnEventCollisionExit( other );
		}
	}
}
