using UnityEngine;

/// <summary>
/// Turns NGUI's touch messages on this object into events: a press begins a touch, each drag
/// moves it, the release ends it. Handlers read the touch from UICamera.currentTouch.
/// </summary>
public class NGUIEventDelegate : MonoBehaviour
{
	public delegate void EventParams(NGUIEventDelegate sender);

	public event EventParams OnTouchBegin;
	public event EventParams OnMoving;
	public event EventParams OnTouchEnd;

	void OnPress(bool isPressed)
	{
		EventParams handler = isPressed ? OnTouchBegin : OnTouchEnd;
		if (handler != null)
		{
			handler(this);
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (OnMoving != null)
		{
			OnMoving(this);
		}
	}
}
