// Stand-in for HOTween's TweenParms, TweenEvent, TweenDelegate and PlugVector3Path, as the game calls them
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		readonly List<(string name, object end, bool relative)> mProps = new List<(string, object, bool)>();
		float mDelay;
		string mEase = "";
		Action mOnStart, mOnUpdate, mOnComplete;

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			return Prop(p_propName, p_endVal, false);
		}

		public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
		{
			mProps.Add((p_propName, p_endVal, p_isRelative));
			return this;
		}

		public TweenParms Ease(EaseType p_easeType)
		{
			mEase = p_easeType.ToString();
			return this;
		}

		public TweenParms Delay(float p_delay)
		{
			mDelay = p_delay;
			return this;
		}

		public TweenParms OnStart(TweenDelegate.TweenCallback p_function)
		{
			mOnStart = p_function == null ? null : new Action(p_function);
			return this;
		}

		public TweenParms OnUpdate(TweenDelegate.TweenCallback p_function)
		{
			mOnUpdate = p_function == null ? null : new Action(p_function);
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			mOnComplete = p_function == null ? null : new Action(p_function);
			return this;
		}

		// Only ever called with a parameter, so a bare OnComplete(delegate { }) picks the form above.
		public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms p_function, object p_funcParm)
		{
			// HOTween's form takes params object[]; this one takes a single object, which becomes
			// parms[0] of the event passed to the callback.
			TweenEvent e = new TweenEvent(new object[] { p_funcParm });
			mOnComplete = () => p_function(e);
			return this;
		}

		internal void Apply(Tween t)
		{
			t.delay = mDelay;
			t.ease = Easing.Of(mEase);
			t.onStart = mOnStart;
			t.onUpdate = mOnUpdate;
			t.onComplete = mOnComplete;
			foreach (var p in mProps)
			{
				Channel c = HOTween.Member(t.target, p.name, p.end, p.relative);
				if (c != null) t.channels.Add(c);
			}
		}
	}

	public class TweenEvent
	{
		public object[] parms { get; private set; }

		internal TweenEvent(object[] p_parms)
		{
			parms = p_parms;
		}
	}
}

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback();

		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}

namespace Holoville.HOTween.Plugins.Core
{
	public abstract class ABSTweenPlugin
	{
	}
}

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Path : ABSTweenPlugin
	{
		internal readonly Vector3[] path;

		// Only curved paths are used.
		public PlugVector3Path(Vector3[] p_path, PathType p_type)
		{
			// p_type is not stored, so every path is treated alike whatever its PathType; HOTween
			// also has a Linear path type.
			path = p_path;
		}
	}
}
