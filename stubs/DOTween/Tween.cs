// Stand-in for DOTween's Tween and Tweener: the one tween core that the HOTween stand-in runs on too
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public class Tween
	{
		static readonly List<Tween> sTweens = new List<Tween>();
		static GameObject sHost;

		internal readonly object target;
		internal readonly bool hotween;		// made by HOTween: HOTween's Kill and Complete see only these
		internal readonly List<Channel> channels = new List<Channel>();
		internal object id;
		internal float duration, delay;
		internal int loops = 1;				// -1 loops for ever
		internal LoopType loopType;
		internal Func<float, float> ease = Easing.Of("");
		internal Action onStart, onUpdate, onComplete;
		float mElapsed;
		bool mStarted, mKilled;

		static Tween()
		{
			EngineLoop.OnReset += () => sTweens.Clear();
		}

		internal Tween(object target, float duration, bool hotween)
		{
			this.target = target;
			this.duration = duration;
			this.hotween = hotween;
			if (sHost == null)
			{
				// The plug-ins tick their tweens from a hidden object of their own, kept across scenes.
				sHost = new GameObject("[Tweens]");
				sHost.AddComponent<Ticker>();
				UnityEngine.Object.DontDestroyOnLoad(sHost);
			}
			sTweens.Add(this);
		}

		internal static Tweener Make<T>(object target, Func<T> get, Action<T> set, object end, float duration, bool shortest = false)
		{
			Tweener t = new Tweener(target, duration, false);
			t.channels.Add(new Channel { get = () => Channel.Parts(get()), set = v => set((T)Channel.Join(v, typeof(T))), to = Channel.Parts(end), shortest = shortest });
			return t;
		}

		/// <summary>Kills (or completes) the tweens of one plug-in whose target or id is the given object; returns how many.</summary>
		internal static int Kill(object targetOrId, bool hotween, bool complete)
		{
			int n = 0;
			foreach (Tween t in sTweens.ToArray())
			{
				if (t.mKilled || t.hotween != hotween || targetOrId == null || (t.target != targetOrId && t.id != targetOrId))
				{
					continue;
				}
				n++;
				t.mKilled = true;
				sTweens.Remove(t);
				if (complete)
				{
					t.Begin();
					t.Apply(1);
					if (t.onComplete != null) t.onComplete();
				}
			}
			return n;
		}

		static bool Gone(object o)
		{
			UnityEngine.Object u = o as UnityEngine.Object;
			return !ReferenceEquals(u, null) && u == null;
		}

		void Begin()
		{
			if (mStarted) return;
			mStarted = true;
			foreach (Channel c in channels) c.Begin();
			if (onStart != null) onStart();
		}

		void Apply(float t)
		{
			foreach (Channel c in channels) c.Apply(ease(t));
		}

		void Advance(float dt)
		{
			if (Gone(target) || Gone(id))
			{
				// The object it drives was destroyed: it stops quietly.
				mKilled = true;
				sTweens.Remove(this);
				return;
			}
			mElapsed += dt;
			if (mElapsed < delay) return;
			Begin();
			float time = mElapsed - delay;
			bool done = loops >= 0 && time >= duration * loops;
			int loop = duration > 0 ? (int)(time / duration) : 0;
			float t = done ? 1 : duration > 0 ? time / duration - loop : 1;
			if (loopType == LoopType.Yoyo && (done ? loops % 2 == 0 : loop % 2 == 1)) t = 1 - t;
			Apply(t);
			if (onUpdate != null) onUpdate();
			if (done && !mKilled)
			{
				mKilled = true;
				sTweens.Remove(this);
				if (onComplete != null) onComplete();
			}
		}

		class Ticker : MonoBehaviour
		{
			void Update()
			{
				foreach (Tween t in sTweens.ToArray())
				{
					if (!t.mKilled) t.Advance(Time.deltaTime);
				}
			}
		}
	}

	public class Tweener : Tween
	{
		internal Tweener(object target, float duration, bool hotween) : base(target, duration, hotween) { }
	}
}

namespace DG.Tweening.Core
{
	/// <summary>One value a tween drives, held as floats: a number, a vector, a colour or euler angles.</summary>
	internal class Channel
	{
		internal Func<float[]> get;
		internal Action<float[]> set;
		internal float[] from, to;
		internal bool relative, shortest;	// shortest: angles that turn the short way to their end
		internal Vector3[] path;			// a curved path through these points, from where the value starts

		internal static float[] Parts(object v)
		{
			if (v is Quaternion) v = ((Quaternion)v).eulerAngles;
			if (v is Vector3) { Vector3 a = (Vector3)v; return new float[] { a.x, a.y, a.z }; }
			if (v is Color) { Color c = (Color)v; return new float[] { c.r, c.g, c.b, c.a }; }
			return new float[] { Convert.ToSingle(v) };
		}

		internal static object Join(float[] p, Type type)
		{
			if (type == typeof(Vector3)) return new Vector3(p[0], p[1], p[2]);
			if (type == typeof(Quaternion)) return Quaternion.Euler(p[0], p[1], p[2]);
			if (type == typeof(Color)) return new Color(p[0], p[1], p[2], p[3]);
			return p[0];
		}

		internal void Begin()
		{
			from = get();
			if (path != null)
			{
				Vector3[] points = new Vector3[path.Length + 1];
				points[0] = new Vector3(from[0], from[1], from[2]);
				path.CopyTo(points, 1);
				path = points;
				return;
			}
			for (int i = 0; i < to.Length; i++)
			{
				to[i] = relative ? from[i] + to[i] : shortest ? from[i] + Mathf.DeltaAngle(from[i], to[i]) : to[i];
			}
		}

		internal void Apply(float t)
		{
			if (path != null)
			{
				set(Parts(PathPoint(t)));
				return;
			}
			float[] v = new float[to.Length];
			for (int i = 0; i < v.Length; i++) v[i] = from[i] + (to[i] - from[i]) * t;
			set(v);
		}

		// Catmull-Rom through the path's points, each segment an equal share of the time.
		Vector3 PathPoint(float t)
		{
			int n = path.Length - 1;
			float x = Mathf.Clamp01(t) * n;
			int i = Mathf.Min((int)x, n - 1);
			float u = x - i;
			Vector3 a = path[Mathf.Max(i - 1, 0)], b = path[i], c = path[i + 1], d = path[Mathf.Min(i + 2, n)];
			return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
		}
	}

	/// <summary>The eases the game names, by DOTween's name (HOTween's are the same with "Ease" before them).</summary>
	internal static class Easing
	{
		const float s = 1.70158f, s2 = s * 1.525f;

		internal static Func<float, float> Of(string name)
		{
			switch (name.Replace("Ease", ""))
			{
				case "Linear": return t => t;
				case "InSine": return t => 1 - Mathf.Cos(t * Mathf.PI / 2);
				case "OutSine": return t => Mathf.Sin(t * Mathf.PI / 2);
				case "InOutSine": return t => (1 - Mathf.Cos(t * Mathf.PI)) / 2;
				case "InExpo": return t => t == 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
				case "OutExpo": return t => t == 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
				case "InBack": return t => t * t * ((s + 1) * t - s);
				case "OutBack": return t => { t -= 1; return t * t * ((s + 1) * t + s) + 1; };
				case "InOutBack": return t => { t *= 2; if (t < 1) return t * t * ((s2 + 1) * t - s2) / 2; t -= 2; return (t * t * ((s2 + 1) * t + s2) + 2) / 2; };
				default: return t => t * (2 - t);	// out quad, both plug-ins' default
			}
		}
	}
}
