using UnityEngine;
using DG.Tweening;
using Holoville.HOTween;

/// <summary>
/// NGUI helpers: scripted scrolling of scroll views, buttons and sprites built from an atlas,
/// fading a widget tree out.
/// </summary>
public static class WJNGUITools
{
	/// <summary>
	/// Shows that a list scrolls: after delay it runs from its end back to its start.
	/// </summary>
	public static void ScrollViewAutoScroll(UIScrollView scrollView, float duration, float delay)
	{
		scrollView.SetDragAmount(1, 1, false);
		ScrollTo(scrollView, 1, 0, duration).SetDelay(delay);
	}

	/// <summary>
	/// Scrolls from the start to scrollFraction of the list (0 start, 1 end).
	/// </summary>
	public static void MoveScrollView(UIScrollView scrollView, float scrollFraction, float duration)
	{
		ScrollTo(scrollView, 0, scrollFraction, duration);
	}

	static Tweener ScrollTo(UIScrollView scrollView, float from, float to, float duration)
	{
		DOTween.Kill(scrollView);
		float amount = from;
		return DOTween.To(() => amount, (v) => {
			amount = v;
			scrollView.SetDragAmount(v, v, false);
		}, to, duration).SetEase(Ease.InOutSine).SetId(scrollView);
	}

	/// <summary>
	/// A child named spriteName with a UIButton whose click calls target's method by name; its
	/// sprite is a child of the same name.
	/// </summary>
	public static GameObject AddButton(GameObject parent, UIAtlas atlas, string spriteName, int depth, MonoBehaviour target, string method)
	{
		GameObject go = NGUITools.AddChild(parent);
		go.name = spriteName;
		UISprite sprite = AddSprite(go, atlas, spriteName, depth);
		NGUITools.AddWidgetCollider(go);
		UIButton btn = go.AddComponent<UIButton>();
		btn.tweenTarget = sprite.gameObject;
		btn.normalSprite = spriteName;
		btn.onClick.Add(new EventDelegate(target, method));
		return go;
	}

	/// <summary>
	/// A child sprite named spriteName at its pixel size.
	/// </summary>
	public static UISprite AddSprite(GameObject parent, UIAtlas atlas, string spriteName, int depth)
	{
		UISprite sprite = NGUITools.AddSprite(parent, atlas, spriteName);
		sprite.name = spriteName;
		sprite.depth = depth;
		sprite.MakePixelPerfect();
		return sprite;
	}

	/// <summary>
	/// Fades every widget under go (go's own too when includeSelf) to alpha 0.
	/// </summary>
	public static void FadeOutChildren(GameObject go, float duration, bool includeInactive, bool includeSelf)
	{
		foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(includeInactive))
		{
			if (includeSelf || widget.gameObject != go)
			{
				HOTween.To(widget, duration, "alpha", 0f);
			}
		}
	}
}
