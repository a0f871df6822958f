// Stands in for the Unity engine: EngineLoop, the stand-in's frame loop and object lifecycle (stand-in internals, not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the frame loop behind the UnityEngine classes here. Step runs one frame in this order:
	/// pending Starts, then fixed steps until fixed time catches up with frame time (each step runs
	/// FixedUpdate, physics and fixed-phase coroutines), then Update or a built-in component's
	/// OnEngineUpdate, due Invoke calls, coroutines, LateUpdate, end-of-frame coroutines, due
	/// destroys and finally a pending scene load. All state sits in static lists shared with
	/// GameObject and Component, and Reset clears it without any callbacks. Refresh is the one
	/// place where Awake and OnEnable/OnDisable fire. Messages are found by name through reflection
	/// and cached per type, name and argument type, and a method that returns an IEnumerator is
	/// started as a coroutine. Clone copies a hierarchy and points references inside it at their
	/// copies.
	/// </summary>
	public static class EngineLoop
	{
		public const float FrameTime = 1f / 30f;
		public static event Action OnReset;
		public static Action<string> LoadSceneHandler;
		/// <summary>
		/// Exceptions from scripts go here as one "error:" line with only their first stack frame,
		/// not to a Unity console with the full trace.
		/// </summary>
		public static Action<string> Output = Console.WriteLine;

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static string s_PendingLoad;
		internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; public int frame = -1; }
		const int Fixed = 0, Update = 1, EndOfFrame = 2;
		internal static bool s_Quiet;

		// a fresh process: everything dropped without callbacks, as when the program starts again
		public static void Reset()
		{
			foreach (GameObject g in s_Objects)
			{
				g.m_Destroyed = true;
				foreach (Component c in g.m_Components) c.m_Destroyed = true;
			}
			s_Objects.Clear(); s_Destroys.Clear(); s_Invokes.Clear(); s_Coroutines.Clear();
			s_PendingLoad = null;
			Time.Reset();
			Application.s_LoadedLevelName = "";
			Resources.s_Loaded.Clear();
			Physics.s_Contacts.Clear();
			Input.s_TouchFrame = 0;
			PlayerPrefs.s_Prefs = null;
			Random.seed = Environment.TickCount;
			if (OnReset != null) OnReset();
		}

		public static void Run(float seconds)
		{
			double start = Time.s_Time, unscaledStart = Time.s_Unscaled;
			// a paused game (timeScale 0) still runs frames, counted in unscaled time
			do Step();
			while (Time.s_Time - start < seconds - 1e-4 && (Time.timeScale > 0f || Time.s_Unscaled - unscaledStart < seconds - 1e-4));
		}

		public static void Step()
		{
			Time.BeginFrame();
			RunStarts();
			while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-5)
			{
				Time.s_FixedTime += Time.fixedDeltaTime;
				Time.s_InFixed = true;
				foreach (Component c in Live()) if (c is MonoBehaviour) Call((MonoBehaviour)c, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.s_InFixed = false;
				ResumeCoroutines(Fixed);
			}
			foreach (Component c in Live())
			{
				if (!Updates(c)) continue;
				if (c is MonoBehaviour) Call((MonoBehaviour)c, "Update");
				else c.OnEngineUpdate();
			}
			RunInvokes();
			ResumeCoroutines(Update);
			foreach (Component c in Live()) if (c is MonoBehaviour && Updates(c)) Call((MonoBehaviour)c, "LateUpdate");
			ResumeCoroutines(EndOfFrame);
			foreach (KeyValuePair<Object, double> d in s_Destroys.ToArray())
				if (d.Value <= Time.s_Time + 1e-6) { s_Destroys.Remove(d); DestroyNow(d.Key, false); }
			if (s_PendingLoad != null) LoadNow();
		}

		static List<Component> Live()
		{
			List<Component> all = new List<Component>();
			foreach (GameObject g in s_Objects) all.AddRange(g.m_Components);
			return all;
		}
		static bool Updates(Component c)
		{
			if (c.m_Destroyed || !c.m_Awoken || !c.m_GameObject.activeInHierarchy) return false;
			Behaviour b = c as Behaviour;
			return b == null || b.m_OnEnabled && (!(b is MonoBehaviour) || ((MonoBehaviour)b).m_Started);
		}
		static void RunStarts()
		{
			for (bool any = true; any; )
			{
				any = false;
				foreach (Component c in Live())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_Started || !mb.m_OnEnabled || mb.m_Destroyed) continue;
					mb.m_Started = any = true;
					Call(mb, "Start");
				}
			}
		}
		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (Invocation i in s_Invokes)
					if (i.due <= Time.s_Time + 1e-6 && i.frame != Time.frameCount && (next == null || i.due < next.due)) next = i;
				if (next == null) return;
				next.frame = Time.frameCount;
				if (next.rate < 0f || !next.owner) s_Invokes.Remove(next);
				else next.due += next.rate;
				if (!next.owner) continue;
				MethodInfo m = FindMethod(next.owner.GetType(), next.method, null);
				if (m == null) Debug.LogError("Trying to Invoke method: " + next.owner.GetType().Name + "." + next.method + " couldn't be called.");
				else Invoke(next.owner, m, null);
			}
		}

		// lifecycle: Awake when first active in the scene, OnEnable/OnDisable as active-and-enabled changes
		internal static bool Refresh(Component c)
		{
			if (c.m_Destroyed) return true;
			GameObject g = c.m_GameObject;
			bool ok = true;
			if (!c.m_Awoken && g.m_InScene && g.activeInHierarchy) { c.m_Awoken = true; ok = c.OnEngineAwake(); }
			if (!ok) return false;
			bool active = g.m_InScene && !g.m_Destroyed && g.activeInHierarchy;
			Behaviour b = c as Behaviour;
			if (b != null)
			{
				bool want = active && b.m_Enabled && c.m_Awoken && !c.m_Destroyed;
				if (want != b.m_OnEnabled) { b.m_OnEnabled = want; c.OnEngineEnable(want); }
			}
			if (!active && c is MonoBehaviour) s_Coroutines.ForEach(r => { if (ReferenceEquals(r.owner, c)) r.done = true; });
			return ok;
		}
		internal static void RefreshTree(GameObject g)
		{
			foreach (Component c in g.m_Components.ToArray()) Refresh(c);
			foreach (Transform t in g.m_Transform.m_Children.ToArray()) RefreshTree(t.m_GameObject);
		}

		internal static void DestroyNow(Object o, bool immediate)
		{
			if (!o) return;
			Component c = o as Component;
			GameObject g = o as GameObject;
			if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead."); return; }
			if (c != null)
			{
				Dying(c);
				c.m_Destroyed = true;
				c.m_GameObject.m_Components.Remove(c);
				return;
			}
			if (g == null) { o.m_Destroyed = true; return; }
			if (g.m_Dying) return;
			List<Transform> tree = new List<Transform>();
			g.m_Transform.Walk(tree.Add);
			foreach (Transform t in tree) t.m_GameObject.m_Dying = true;
			foreach (Transform t in tree) foreach (Component k in t.m_GameObject.m_Components.ToArray()) Dying(k);
			if (g.m_Transform.m_Parent != null) g.m_Transform.m_Parent.m_Children.Remove(g.m_Transform);
			g.m_Transform.m_Parent = null;
			foreach (Transform t in tree)
			{
				t.m_GameObject.m_Destroyed = true;
				t.m_GameObject.m_Components.ForEach(k => k.m_Destroyed = true);
				s_Objects.Remove(t.m_GameObject);
			}
		}
		static void Dying(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.m_OnEnabled) { b.m_OnEnabled = false; c.OnEngineEnable(false); }
			if (c.m_Awoken) c.OnEngineDestroy();
		}

		static void LoadNow()
		{
			string name = s_PendingLoad;
			s_PendingLoad = null;
			foreach (GameObject g in s_Objects.ToArray())
				if (g.m_Transform.m_Parent == null && !g.m_DontDestroy) DestroyNow(g, false);
			s_Destroys.RemoveAll(d => !d.Key);
			Application.s_LoadedLevelName = name;
			Time.s_LevelLoadTime = Time.s_Time;
			if (LoadSceneHandler != null) LoadSceneHandler(name);
		}

		// Instantiate: the hierarchy with its components, public and [SerializeField] fields copied, references inside remapped
		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is Component ? ((Component)original).m_GameObject : original as GameObject;
			if (src == null) return original.CloneAsset();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> from = new List<Component>();
			GameObject root = CopyTree(src, map, from);
			root.name = src.name + "(Clone)";
			root.m_Transform.localPosition = place ? position : src.m_Transform.position;
			root.m_Transform.localRotation = place ? rotation : src.m_Transform.rotation;
			foreach (Component c in from)
			{
				Component n = (Component)map[c];
				CopyFields(c, n, map, c.GetType(), 0);
				if (c is Behaviour) ((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
				n.AfterClone();
			}
			root.m_Transform.Walk(t => { t.m_GameObject.m_InScene = true; s_Objects.Add(t.m_GameObject); });
			RefreshTree(root);
			return map[original];
		}
		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<Component> from)
		{
			GameObject g = new GameObject(src.name, false);
			g.m_ActiveSelf = src.m_ActiveSelf; g.layer = src.layer; g.tag = src.tag; g.m_Placeholder = src.m_Placeholder;
			map[src] = g; map[src.m_Transform] = g.m_Transform;
			g.m_Transform.localPosition = src.m_Transform.localPosition;
			g.m_Transform.localRotation = src.m_Transform.localRotation;
			g.m_Transform.localScale = src.m_Transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = g;
				g.m_Components.Add(n);
				map[c] = n;
				from.Add(c);
			}
			foreach (Transform t in src.m_Transform.m_Children)
			{
				Transform n = CopyTree(t.m_GameObject, map, from).m_Transform;
				n.m_Parent = g.m_Transform;
				g.m_Transform.m_Children.Add(n);
			}
			return g;
		}
		// engine types copy all their own fields; scripts what Unity serializes; depth < 0 never goes into plain classes
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, Type type, int depth)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Namespace == "UnityEngine";
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !Serialized(f.FieldType))) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, engine ? -1 : depth));
				}
			}
		}
		static bool Serialized(Type t)
		{
			if (typeof(Delegate).IsAssignableFrom(t) || typeof(IDictionary).IsAssignableFrom(t)) return false;
			if (t.IsArray) return Serialized(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace != "System";
		}
		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : v; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in (IList)v) n.Add(CopyValue(x, map, depth));
				return n;
			}
			if (v is IDictionary) return Activator.CreateInstance(v.GetType(), v);
			if (depth < 0 || depth >= 7 || !Serialized(v.GetType())) return v;
			object copy = v.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(v.GetType(), true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
			CopyFields(v, copy, map, v.GetType(), depth + 1);
			return copy;
		}

		// messages by name, public or private, as Unity finds them
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			string key = type.FullName + ":" + name + ":" + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				MethodInfo none = null, one = null;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) none = m;
					else if (ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) one = one ?? m;
				}
				found = value != null ? one ?? none : none ?? one;
			}
			return s_Methods[key] = found;
		}
		internal static bool Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, null);
			return m == null || Invoke(mb, m, null);
		}
		static bool Invoke(MonoBehaviour mb, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				IEnumerator r = m.Invoke(mb, args) as IEnumerator;
				if (r != null) StartCoroutine(mb, r, m.Name);
				return true;
			}
			catch (TargetInvocationException e) { if (!s_Quiet) LogException(e.InnerException); return false; }
		}
		internal static void Deliver(IEnumerable<GameObject> to, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in to)
			{
				if (!g || !g.activeInHierarchy) continue;
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					MethodInfo m = mb != null && !mb.m_Destroyed ? FindMethod(mb.GetType(), name, value) : null;
					if (m == null) continue;
					received = true;
					Invoke(mb, m, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}
		internal static void LogException(Exception e)
		{
			string at = e.StackTrace == null ? "" : " (" + e.StackTrace.Split('\n')[0].Trim() + ")";
			Output("error: " + e.GetType().Name + ": " + e.Message + at);
		}

		// coroutines: yield null, WaitForSeconds, WaitForFixedUpdate, WaitForEndOfFrame, WWW, Coroutine, IEnumerator
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!owner.m_GameObject.m_InScene || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			s_Coroutines.Add(c);
			Advance(c);
			return c;
		}
		static void Advance(Coroutine c)
		{
			bool more = false;
			try { more = !c.done && c.routine.MoveNext(); }
			catch (Exception e) { LogException(e); }
			if (!more || c.done)
			{
				c.done = true;
				s_Coroutines.Remove(c);
				foreach (Coroutine w in s_Coroutines.ToArray())
					if (w.waitOn == c && !w.done && w.owner && w.owner.m_GameObject.activeInHierarchy) Advance(w);
				return;
			}
			object y = c.routine.Current;
			c.wait = y;
			c.frame = Time.frameCount;
			c.waitOn = y as Coroutine;
			if (y is WaitForSeconds) c.resumeAt = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
			if (y is IEnumerator) c.waitOn = StartCoroutine(c.owner, (IEnumerator)y, null);
		}
		static void ResumeCoroutines(int phase)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (!c.done && (!c.owner || !c.owner.m_GameObject.activeInHierarchy)) c.done = true;
				if (c.done) { s_Coroutines.Remove(c); continue; }
				if (Ready(c, phase)) Advance(c);
			}
		}
		static bool Ready(Coroutine c, int phase)
		{
			object y = c.wait;
			if (c.waitOn != null) return c.waitOn.done;
			if (y is WaitForFixedUpdate) return phase == Fixed;
			if (y is WaitForEndOfFrame) return phase == EndOfFrame;
			if (phase != Update || c.frame >= Time.frameCount) return false;
			if (y is WaitForSeconds) return Time.s_Time >= c.resumeAt - 1e-6;
			if (y is WWW) return ((WWW)y).isDone;
			return true;
		}
	}
}
