// Stand-in for DOTween's ShortcutExtensions and TweenSettingsExtensions: the shortcuts and settings the game calls
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		/// <summary>
		/// Kills the target's tweens without completing them; there is no complete flag, unlike
		/// DOTween's DOKill, which takes an optional one.
		/// </summary>
		public static int DOKill(this Object target)
		{
			return Tween.Kill(target, false, false);
		}

		public static Tweener DOColor(this Material target, Color endValue, float duration)
		{
			return Tween.Make(target, () => target.color, v => target.color = v, endValue, duration);
		}

		public static Tweener DOTime(this TrailRenderer target, float endValue, float duration)
		{
			return Tween.Make(target, () => target.time, v => target.time = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return Tween.Make(target, () => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return Tween.Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return Tween.Make(target, () => target.localPosition.x, v => target.localPosition = new Vector3(v, target.localPosition.y, target.localPosition.z), endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return Tween.Make(target, () => target.localPosition.y, v => target.localPosition = new Vector3(target.localPosition.x, v, target.localPosition.z), endValue, duration);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Tween.Make(target, () => target.position.x, v => target.position = new Vector3(snapping ? Mathf.Round(v) : v, target.position.y, target.position.z), endValue, duration);
		}

		// Fast turns each angle the short way to its end; relative turns by the whole amount.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			// RotateMode has only Fast here, so mode is Fast unless a number is cast to it;
			// DOTween also offers FastBeyond360 and the axis-adding modes.
			return Tween.Make(target, () => target.rotation, v => target.rotation = v, endValue, duration, mode == RotateMode.Fast);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Tween.Make(target, () => target.localRotation, v => target.localRotation = v, endValue, duration, mode == RotateMode.Fast);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = Core.Easing.Of(ease.ToString());
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}

		public static T SetId<T>(this T t, object id) where T : Tween
		{
			t.id = id;
			return t;
		}

		public static T SetRelative<T>(this T t) where T : Tween
		{
			return t.SetRelative(true);
		}

		public static T SetRelative<T>(this T t, bool isRelative) where T : Tween
		{
			foreach (Core.Channel c in t.channels) c.relative = isRelative;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action == null ? null : new System.Action(action);
			return t;
		}
	}
}
