// Stands in for the Unity engine: GameObject, Component and Behaviour (components, active state, Find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each GameObject owns its Transform and its component list, and joins EngineLoop.s_Objects
	/// when it is in the scene. SetActive, enabled and AddComponent hand lifecycle changes to
	/// EngineLoop.Refresh. Lookups skip components marked destroyed. Objects flagged as
	/// placeholders get missing components made up, and Find makes up missing objects. All messages
	/// go through EngineLoop.Deliver.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true, m_InScene, m_DontDestroy, m_Dying;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true) { foreach (Type t in components) AddComponent(t); }
		// inScene false: an asset (a prefab) or a clone being built
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (inScene) { m_InScene = true; EngineLoop.s_Objects.Add(this); }
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }
		/// <summary>
		/// Any int is kept here, whereas Unity accepts only layers 0 to 31 and logs an error for
		/// others.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is stored and compared here, whereas Unity throws for a tag that is not
		/// defined in its tag manager, both when setting it and in CompareTag.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool CompareTag(string tag) { return m_Tag == tag; }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy { get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			EngineLoop.RefreshTree(this);
		}

		// the Unity 4 shortcuts; on a placeholder they make up what GetComponent makes up, but never a Rigidbody
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		// a placeholder is a blank model: its collider is made up as a blank box, its renderer with blank material slots (five, the most a model of the game's has)
		public Collider collider { get { Collider c = GetComponent<Collider>(); return c != null || !m_Placeholder ? c : AddComponent<BoxCollider>(); } }
		public Renderer renderer
		{
			get
			{
				Renderer r = GetComponent<Renderer>();
				if (r != null || !m_Placeholder) return r;
				r = AddComponent<MeshRenderer>();
				r.sharedMaterials = Array.ConvertAll(new Material[5], m => new Material((Shader)null));
				return r;
			}
		}
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return (Rigidbody)Find(typeof(Rigidbody)); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { bool ok; return AddComponent(componentType, out ok); }
		internal Component AddComponent(Type componentType, out bool awakeOk)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (t != null && Find(t) == null && !t.IsAbstract) AddComponent(t);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			awakeOk = EngineLoop.Refresh(c);
			return c;
		}

		internal Component Find(Type type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		// on a placeholder, a missing concrete component is added blank, awake at once; null if that Awake throws
		internal Component FindOrMakeUp(Type type)
		{
			Component c = Find(type);
			// Unity's GetComponent never adds a component and returns null when none is found, but
			// here a placeholder gets one. GetComponentInChildren falls back to the same path.
			if (c != null || !m_Placeholder || type.IsAbstract || type == typeof(MonoBehaviour) || type == typeof(Behaviour) || type == typeof(Component)) return c;
			bool ok;
			EngineLoop.s_Quiet = true;
			try { c = AddComponent(type, out ok); }
			finally { EngineLoop.s_Quiet = false; }
			if (ok) return c;
			c.m_Destroyed = true;
			m_Components.Remove(c);
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)FindOrMakeUp(typeof(T)); }
		public Component GetComponent(Type type) { return FindOrMakeUp(type); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c); }
		public Component[] GetComponents(Type type) { return m_Components.FindAll(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray(); }

		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type type)
		{
			List<Component> all = new List<Component>();
			Collect(type, false, true, all);
			if (all.Count > 0 || !activeInHierarchy) return all.Count > 0 ? all[0] : null;
			return FindOrMakeUp(type);
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> all = new List<Component>();
			Collect(type, includeInactive, false, all);
			return all.ToArray();
		}
		void Collect(Type type, bool includeInactive, bool firstOnly, List<Component> into)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) { into.Add(c); if (firstOnly) return; }
			foreach (Transform t in m_Transform.m_Children.ToArray())
			{
				t.m_GameObject.Collect(type, includeInactive, firstOnly, into);
				if (firstOnly && into.Count > 0) return;
			}
		}
		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				Component c = t.m_GameObject.activeInHierarchy ? t.m_GameObject.Find(typeof(T)) : null;
				if (c != null) return (T)c;
			}
			return null;
		}
		public T[] GetComponentsInParent<T>(bool includeInactive = false) where T : Component
		{
			List<T> all = new List<T>();
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
				if (includeInactive || t.m_GameObject.activeInHierarchy) all.AddRange(t.m_GameObject.GetComponents<T>());
			return all.ToArray();
		}

		// Find by name (any active object) or by path; a missing one is made as a blank placeholder, parents too
		// (an inactive one is handed back rather than made twice); the player's own lookups make nothing up (null)
		public static GameObject Find(string name) { return Find(name, true); }
		internal static GameObject Find(string name, bool makeUp)
		{
			string[] parts = name.Trim('/').Split('/');
			bool rooted = name.StartsWith("/");
			GameObject inactive = null;
			foreach (GameObject g in EngineLoop.s_Objects.ToArray())
			{
				if (g.name != parts[0] || rooted && g.m_Transform.m_Parent != null) continue;
				Transform t = parts.Length == 1 ? g.m_Transform : g.m_Transform.FindExisting(parts, 1);
				if (t == null) continue;
				if (t.m_GameObject.activeInHierarchy) return t.m_GameObject;
				if (inactive == null || g.m_Transform.m_Parent == null) inactive = t.m_GameObject;
			}
			// When no active match exists, an inactive one is returned here, whereas Unity's
			// GameObject.Find returns only active objects and otherwise null, never making one up.
			if (inactive != null || !makeUp) return inactive;
			// the first part is looked up where it is made up, so that one path names one object
			GameObject root = EngineLoop.s_Objects.Find(g => g.m_Transform.m_Parent == null && g.name == parts[0]);
			Transform under = root != null || rooted ? null : SceneRootOf(parts[0]);
			Transform at = root != null ? root.m_Transform : (under != null ? under.FindExisting(parts, 0, 1) : null) ?? Placeholder(parts[0], under).m_Transform;
			for (int i = 1; i < parts.Length; i++)
				at = at.FindExisting(parts, i, i + 1) ?? Placeholder(parts[i], at).m_Transform;
			return at.m_GameObject;
		}
		// a scene's models sit under its "Art" root and its anchors (Screen_*) under "UI Root", so an object
		// named alone is made up there (Pony.Replace needs the made-up pony to have a parent, as the scene's has)
		static Transform SceneRootOf(string name)
		{
			if (name == "UI Root" || name == "Art") return null;
			return Find(name.StartsWith("Screen_") ? "UI Root" : "Art").m_Transform;
		}
		internal static GameObject Placeholder(string name, Transform parent)
		{
			GameObject g = new GameObject(name, parent == null || parent.m_GameObject.m_InScene);
			g.m_Placeholder = true;
			if (parent != null) g.m_Transform.SetParent(parent, false);
			return g;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { EngineLoop.Deliver(new[] { this }, methodName, value, options); }
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			List<GameObject> to = new List<GameObject>();
			for (Transform t = m_Transform; t != null; t = t.m_Parent) to.Add(t.m_GameObject);
			EngineLoop.Deliver(to, methodName, value, options);
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			List<GameObject> to = new List<GameObject>();
			m_Transform.Walk(t => to.Add(t.m_GameObject));
			EngineLoop.Deliver(to, methodName, value, options);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;

		internal override string GetName() { return m_GameObject.name; }
		internal override void SetName(string value) { if (m_GameObject != null) m_GameObject.name = value; }
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

		public Animation animation { get { return m_GameObject.animation; } }
		public Camera camera { get { return m_GameObject.camera; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Renderer renderer { get { return m_GameObject.renderer; } }
		public ParticleSystem particleSystem { get { return m_GameObject.particleSystem; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return m_GameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
		public T GetComponentInParent<T>() where T : Component { return m_GameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false) where T : Component { return m_GameObject.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName) { m_GameObject.SendMessageUpwards(methodName); }
		public void SendMessageUpwards(string methodName, object value) { m_GameObject.SendMessageUpwards(methodName, value); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName) { m_GameObject.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { m_GameObject.BroadcastMessage(methodName, value); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, value, options); }

		// engine hooks of built-in components (scripts get their messages by name instead)
		internal virtual bool OnEngineAwake() { return true; }
		internal virtual void OnEngineEnable(bool enable) { }
		internal virtual void OnEngineUpdate() { }
		internal virtual void OnEngineDestroy() { }
		internal virtual void AfterClone() { }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true, m_OnEnabled;
		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; EngineLoop.Refresh(this); }
		}
		public bool isActiveAndEnabled { get { return m_OnEnabled; } }
	}
}
