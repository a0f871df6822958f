// Stand-in for NGUI 3.x UIRoot, UIAnchor and UIAtlas: the root of the user interface, one unit per screen pixel.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	// The root is pixel perfect: one NGUI unit is one screen pixel.
	public float pixelSizeAdjustment
	{
		get { return 1f; }
	}

	// Scales the interface so that the screen's height spans the UI camera's two units.
	void Awake()
	{
		transform.localScale = Vector3.one * (2f / Screen.height);
	}
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public Side side = Side.Center;
	public Vector2 pixelOffset = Vector2.zero;
}

public class UIAtlas : MonoBehaviour
{
}
