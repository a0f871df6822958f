// Stand-in for HOTween 1.3 (Holoville.HOTween): tweens of fields and properties found by name, run on the DOTween stand-in's core
using System;
using System.Reflection;
using DG.Tweening;
using DG.Tweening.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// Only the ease types the game calls are defined; HOTween's EaseType has many more.
	/// </summary>
	public enum EaseType { Linear, EaseInSine, EaseOutSine, EaseInOutSine, EaseInExpo, EaseOutExpo, EaseInBack, EaseOutBack, EaseInOutBack }

	public enum PathType { Curved }

	public static class HOTween
	{
		/// <summary>
		/// These To overloads return nothing, unlike HOTween's, which return the Tweener they
		/// start, so a caller here cannot keep or chain it.
		/// </summary>
		public static void To(object p_target, float p_duration, string p_propName, object p_endVal)
		{
			To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal));
		}

		public static void To(object p_target, float p_duration, string p_propName, object p_endVal, bool p_isRelative, EaseType p_easeType, float p_delay)
		{
			To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal, p_isRelative).Ease(p_easeType).Delay(p_delay));
		}

		public static void To(object p_target, float p_duration, TweenParms p_parms)
		{
			p_parms.Apply(new Tweener(p_target, p_duration, true));
		}

		public static int Kill(object p_target)
		{
			return Tween.Kill(p_target, true, false);
		}

		public static int Complete(object p_target)
		{
			return Tween.Kill(p_target, true, true);
		}

		/// <summary>A channel for the target's public field or property of that name (a Vector3 end turns a rotation by euler angles).</summary>
		internal static Channel Member(object target, string name, object end, bool relative)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
				PropertyInfo p = type.GetProperty(name, flags);
				FieldInfo f = type.GetField(name, flags);
				if (p == null && f == null) continue;
				Type valueType = p != null ? p.PropertyType : f.FieldType;
				Channel c = new Channel { relative = relative, shortest = end is Quaternion };
				c.get = () => Channel.Parts(p != null ? p.GetValue(target) : f.GetValue(target));
				c.set = v =>
				{
					if (p != null) p.SetValue(target, Channel.Join(v, valueType));
					else f.SetValue(target, Channel.Join(v, valueType));
				};
				if (end is PlugVector3Path) c.path = ((PlugVector3Path)end).path;
				else c.to = Channel.Parts(end);
				return c;
			}
			Debug.LogWarning("HOTween: " + target.GetType().Name + " has no property " + name);
			return null;
		}
	}
}
