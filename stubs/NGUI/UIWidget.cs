// Stand-in for NGUI 3.x widgets and panels (UIRect, UIWidget, UISprite, UILabel, UITexture, UIPanel): they hold their state, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public bool autoResizeBoxCollider = false;
	public Color color { get; set; } = Color.white;
	public int depth { get; set; }
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;
	public Pivot pivot { get; set; } = Pivot.Center;

	protected UIPanel mPanel;

	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	// The panel that draws this widget: the one set, else the nearest in the parents.
	public UIPanel panel
	{
		get { return mPanel != null ? mPanel : NGUITools.FindInParents<UIPanel>(gameObject); }
		set { mPanel = value; }
	}
}

public abstract class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	public string spriteName { get; set; }

	// A sprite takes its pixel size from its atlas's art, which is not here: the size stays.
	public void MakePixelPerfect()
	{
	}
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture { get; set; }
}

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public int fontSize { get; set; } = 16;
	public Font trueTypeFont { get; set; }
}

public class UIPanel : UIRect
{
	public override float alpha { get; set; } = 1f;
	public Vector2 clipOffset { get; set; }
	public Rect clipRect { get; private set; }

	List<UIWidget> mWidgets = new List<UIWidget>();

	public void AddWidget(UIWidget w)
	{
		mWidgets.Add(w);
	}

	public void RemoveWidget(UIWidget w)
	{
		mWidgets.Remove(w);
	}

	public void SetRect(float x, float y, float width, float height)
	{
		clipRect = new Rect(x, y, width, height);
	}
}
