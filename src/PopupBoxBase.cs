using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Base of the popup dialogs. A subclass is added to a prefab instance with AddComponent and
/// configured right after: SuperAwake runs inside AddComponent, SuperStart on the next frame, so
/// fields set after Show are still read there. Show scales the box in over a mask that dims the
/// scene and catches its touches; OnShowedOver runs when the show animation ends.
/// </summary>
public class PopupBoxBase : MonoBehaviour
{
	public enum PopupMode
	{
		ScaleOutback,
		ScaleOutbackWithAlpha
	}

	/// <summary>
	/// Boxes shown and not yet hidden or destroyed.
	/// </summary>
	public static int PopupCount
	{
		get { return msPopupCount; }
	}
	protected static int msPopupCount = 0;

	protected float mMaskAlpha = 0.6f;
	protected float mDuration = 0.4f;
	protected bool mIsShowed = false;

	void Awake()
	{
		// Invisible until Show scales it in.
		transform.localScale = Vector3.zero;
		SuperAwake();
	}

	void Start()
	{
		SuperStart();
	}

	void OnDestroy()
	{
		SetShowed(false);
	}

	protected virtual void SuperAwake()
	{
	}

	protected virtual void SuperStart()
	{
	}

	protected virtual void OnShowedOver()
	{
	}

	public void Show(ED_Void onShowed, PopupMode mode = PopupMode.ScaleOutback)
	{
		Show(0, onShowed, mode);
	}

	public void Show(float delay, ED_Void onShowed, PopupMode mode = PopupMode.ScaleOutback)
	{
		SetShowed(true);
		UISprite mask = NGUITools.AddChild<UISprite>(gameObject);
		mask.name = "PopupMask";
		mask.depth = -1;
		mask.width = 4096;
		mask.height = 4096;
		mask.color = new Color(0, 0, 0, mMaskAlpha);
		NGUITools.AddWidgetCollider(mask.gameObject);

		if (mode == PopupMode.ScaleOutbackWithAlpha)
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel == null)
			{
				panel = gameObject.AddComponent<UIPanel>();
			}
			panel.alpha = 0;
			HOTween.To(panel, mDuration, "alpha", 1f, false, EaseType.Linear, delay);
		}
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseOutBack);
		parms.Delay(delay);
		parms.OnComplete(() => {
			OnShowedOver();
			if (onShowed != null)
			{
				onShowed();
			}
		});
		HOTween.To(transform, mDuration, parms);
	}

	/// <summary>
	/// Scales the box out, then calls onHided; with destroy the box is destroyed too, else it
	/// stays hidden.
	/// </summary>
	public void Hide(ED_Void onHided, bool destroy = false)
	{
		HOTween.Kill(transform);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.zero);
		parms.Ease(EaseType.EaseInBack);
		parms.OnComplete(() => {
			SetShowed(false);
			if (onHided != null)
			{
				onHided();
			}
			if (destroy)
			{
				Destroy(gameObject);
			}
		});
		HOTween.To(transform, mDuration * 0.75f, parms);
	}

	protected void SetShowed(bool showed)
	{
		if (mIsShowed != showed)
		{
			mIsShowed = showed;
			msPopupCount += showed ? 1 : -1;
		}
	}
}
