// Stand-in for NGUI 3.x scroll views and progress bars (UIScrollView, UIDragScrollView, UIProgressBar, UISlider).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	// How far the contents are scrolled, 0 to 1 on each axis (0 the start, 1 the end).
	Vector2 mDragAmount;

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		mDragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
	}

	// A press starts or ends dragging the view's contents; nothing is drawn, so nothing moves.
	public void Press(bool pressed)
	{
	}
}

public class UIDragScrollView : MonoBehaviour
{
	// The scroll view this object drags: the nearest in its parents when not set.
	public UIScrollView scrollView;

	void OnEnable()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}
}

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;

	public float alpha { get; set; } = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}
