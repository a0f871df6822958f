// Stand-in for NGUI 3.x buttons (UIWidgetContainer, UIButtonColor, UIButton): a click runs the button's onClick delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
	// The object whose sprite shows the button's state; the button's own object when not set.
	public GameObject tweenTarget;
}

public class UIButton : UIButtonColor
{
	// The button whose onClick delegates are running.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	string mNormalSprite;

	// A button is enabled while it and its collider (if it has one) are; disabling turns the collider off.
	public bool isEnabled
	{
		get { Collider c = collider; return enabled && (c == null || c.enabled); }
		set { Collider c = collider; if (c != null) c.enabled = value; else enabled = value; }
	}

	// The sprite shown in the normal state; setting it shows it on the target's sprite.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	void OnClick()
	{
		if (current == null && isEnabled)
		{
			current = this;
			EventDelegate.Execute(onClick);
			current = null;
		}
	}
}
