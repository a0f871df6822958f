// Stand-in for DOTween 1.0 (COMPATIBLE build): the DOTween class, its enums, callbacks and surrogates
using DG.Tweening.Core;
using DG.Tweening.Core.Surrogates;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Only the eases the game calls are defined here; DOTween's own Ease enum has many more, such
	/// as InQuad and OutBounce.
	/// </summary>
	public enum Ease { Linear, InSine, OutSine, InOutSine, InBack, OutBack, InOutBack }

	/// <summary>
	/// DOTween also has an Incremental loop type, which is left out here.
	/// </summary>
	public enum LoopType { Restart, Yoyo }

	public enum RotateMode { Fast }

	public delegate void TweenCallback();

	public static class DOTween
	{
		public static int Kill(object targetOrId)
		{
			return Tween.Kill(targetOrId, false, false);
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Tween.Make(null, () => getter(), v => setter(v), endValue, duration);
		}

		public static Tweener To(DOGetter<Vector3Wrapper> getter, DOSetter<Vector3Wrapper> setter, Vector3 endValue, float duration)
		{
			return Tween.Make<Vector3>(null, () => getter(), v => setter(v), endValue, duration);
		}

		public static Tweener To(DOGetter<ColorWrapper> getter, DOSetter<ColorWrapper> setter, Color endValue, float duration)
		{
			return Tween.Make<Color>(null, () => getter(), v => setter(v), endValue, duration);
		}
	}
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Core.Surrogates
{
	public struct Vector3Wrapper
	{
		public Vector3 value;

		public static implicit operator Vector3(Vector3Wrapper v) { return v.value; }

		public static implicit operator Vector3Wrapper(Vector3 v) { return new Vector3Wrapper { value = v }; }
	}

	public struct ColorWrapper
	{
		public Color value;

		public static implicit operator Color(ColorWrapper v) { return v.value; }

		public static implicit operator ColorWrapper(Color v) { return new ColorWrapper { value = v }; }
	}
}
