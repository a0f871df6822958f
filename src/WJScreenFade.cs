using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// A full-screen colour over the UI: FadeOut brings it in (the scene goes to the colour), FadeIn
/// takes it away. When done it is handed to the callback; Release removes it.
/// </summary>
public class WJScreenFade : MonoBehaviour
{
	public enum FadeMode
	{
		FadeIn,
		FadeOut
	}

	public delegate void OnFadeComplete(WJScreenFade fade);

	public static WJScreenFade ShowScreenFade(FadeMode mode, Color color, float duration, OnFadeComplete onComplete, int depth)
	{
		UISprite screen = NGUITools.AddChild<UISprite>(GameObject.Find("UI Root"));
		screen.name = "ScreenFade";
		screen.depth = depth;
		screen.width = 4096;
		screen.height = 4096;
		screen.color = color;
		screen.alpha = mode == FadeMode.FadeOut ? 0f : 1f;
		WJScreenFade fade = screen.gameObject.AddComponent<WJScreenFade>();
		TweenParms parms = new TweenParms();
		parms.Prop("alpha", mode == FadeMode.FadeOut ? 1f : 0f);
		parms.OnComplete(() => {
			if (onComplete != null)
			{
				onComplete(fade);
			}
		});
		HOTween.To(screen, duration, parms);
		return fade;
	}

	public void Release()
	{
		Destroy(gameObject);
	}
}
