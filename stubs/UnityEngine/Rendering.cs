// Stands in for the Unity engine: cameras with plain projection math, and renderers, materials, textures, meshes and particles that hold what is set (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

	public sealed class Camera : Behaviour
	{
		public Camera()
		{
			fieldOfView = 60f; nearClipPlane = 0.3f; farClipPlane = 1000f; orthographicSize = 5f; cullingMask = eventMask = -1;
			rect = new Rect(0f, 0f, 1f, 1f);
		}
		public float fieldOfView { get; set; }
		public float nearClipPlane { get; set; }
		public float farClipPlane { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; }
		public float depth { get; set; }
		public int cullingMask { get; set; }
		public int eventMask { get; set; }
		public Rect rect { get; set; }
		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }
		float m_Aspect = -1f;
		public float aspect { get { return m_Aspect > 0f ? m_Aspect : pixelWidth / pixelHeight; } set { m_Aspect = value; } }

		// the scene's camera tagged MainCamera; a placeholder one when the scene has none
		public static Camera main
		{
			get
			{
				bool tagged = false;
				foreach (GameObject g in EngineLoop.s_Objects)
				{
					if (g.tag != "MainCamera") continue;
					tagged = true;
					Camera c = (Camera)g.Find(typeof(Camera));
					if (c != null && c.isActiveAndEnabled) return c;
				}
				if (tagged) return null;
				// Unity returns null when no camera is tagged MainCamera, whereas this stub makes
				// one instead.
				GameObject p = GameObject.Placeholder("Main Camera", null);
				p.tag = "MainCamera";
				p.transform.position = new Vector3(0f, 1f, -10f);
				return p.AddComponent<Camera>();
			}
		}
		/// <summary>
		/// Fixed null, because Unity sets it only while a camera renders and no camera renders
		/// here.
		/// </summary>
		public static Camera current { get { return null; } }

		// half the view's height at a depth
		float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(v.z);
			if (h == 0f) h = 1E-06f;
			return new Vector3(0.5f + v.x / (2f * h * aspect), 0.5f + v.y / (2f * h), v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 v = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, position.z);
			return transform.position + transform.rotation * v;
		}
		public Vector3 ViewportToScreenPoint(Vector3 position) { Rect r = pixelRect; return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z); }
		public Vector3 ScreenToViewportPoint(Vector3 position) { Rect r = pixelRect; return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}

	public sealed class Canvas : Behaviour
	{
		public Canvas() { planeDistance = 100f; scaleFactor = 1f; }
		public float planeDistance { get; set; }
		public float scaleFactor { get; set; }
		public int sortingOrder { get; set; }
	}

	public abstract class Renderer : Component
	{
		bool m_Enabled = true, m_Instanced;
		Material[] m_Materials = new Material[0];
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public int sortingOrder { get; set; }
		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
		public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
		// the renderer's own copy on first use, as Unity makes it; a blank one when it has none
		public Material material { get { Instance(); return sharedMaterial; } set { sharedMaterial = value; m_Instanced = true; } }
		public Material[] materials { get { Instance(); return sharedMaterials; } set { sharedMaterials = value; m_Instanced = true; } }
		void Instance()
		{
			if (m_Instanced) return;
			m_Instanced = true;
			if (m_Materials.Length == 0) m_Materials = new[] { new Material((Shader)null) };
			for (int i = 0; i < m_Materials.Length; i++)
				if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
		}
		public Bounds bounds
		{
			get
			{
				MeshFilter f = (MeshFilter)m_GameObject.Find(typeof(MeshFilter));
				Bounds l = f != null && f.sharedMesh != null ? f.sharedMesh.bounds : new Bounds();
				Bounds w = new Bounds(transform.TransformPoint(l.center), Vector3.zero);
				// Only the min and max corners are transformed, so on a rotated object this box
				// can leave out parts of the mesh that Unity's renderer bounds would cover.
				w.Encapsulate(transform.TransformPoint(l.min));
				w.Encapsulate(transform.TransformPoint(l.max));
				return w;
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public sealed class TrailRenderer : Renderer
	{
		public float time { get; set; }
	}

	public class Shader : Object
	{
		Shader() { }
		/// <summary>
		/// Every name gives a new Shader, even a name no shader has, while Unity's Shader.Find
		/// returns null for an unknown name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();
		Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader; name = source.name; renderQueue = source.renderQueue;
			m_Props = new Dictionary<string, object>(source.m_Props);
		}
		internal override Object CloneAsset()
		{
			Material m = (Material)base.CloneAsset();
			m.m_Props = new Dictionary<string, object>(m_Props);
			return m;
		}
		public Shader shader { get; set; }
		public int renderQueue { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		T Get<T>(string name, T fallback) { object v; return m_Props.TryGetValue(name, out v) && v is T ? (T)v : fallback; }
		public void SetColor(string propertyName, Color color) { m_Props[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, propertyName == "_Color" ? Color.white : Color.clear); }
		public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetInt(string propertyName, int value) { m_Props[propertyName] = (float)value; }
		public int GetInt(string propertyName) { return (int)GetFloat(propertyName); }
		public void SetTexture(string propertyName, Texture texture) { m_Props[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
	}

	public class Texture : Object
	{
		internal int m_Width = 1, m_Height = 1;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}
	public sealed class Texture2D : Texture
	{
		Color[] m_Pixels = new Color[1];
		Texture2D() { }
		public Texture2D(int width, int height) { Resize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); }
		public bool Resize(int width, int height) { m_Width = width; m_Height = height; m_Pixels = new Color[width * height]; return true; }
		// nothing is drawn, so the screen reads back blank
		public void ReadPixels(Rect source, int destX, int destY) { Array.Clear(m_Pixels, 0, m_Pixels.Length); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		internal override Object CloneAsset() { Texture2D t = (Texture2D)base.CloneAsset(); t.m_Pixels = (Color[])m_Pixels.Clone(); return t; }
	}

	public sealed class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value ?? new Vector3[0]; RecalculateBounds(); } }
		/// <summary>
		/// triangles, normals, colors and the uv arrays are stored and returned as the same
		/// reference with no checks. Unity copies them on get and set and rejects triangle indices
		/// beyond the vertex count.
		/// </summary>
		public int[] triangles { get; set; }
		public Vector3[] normals { get; set; }
		public Color[] colors { get; set; }
		public Vector2[] uv { get; set; }
		public Vector2[] uv2 { get; set; }
		public Bounds bounds { get; set; }
		public void RecalculateBounds()
		{
			Bounds b = new Bounds(m_Vertices.Length > 0 ? m_Vertices[0] : Vector3.zero, Vector3.zero);
			foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
			bounds = b;
		}
		public void Optimize() { }
		public void Clear() { m_Vertices = new Vector3[0]; triangles = null; normals = null; colors = null; uv = uv2 = null; bounds = new Bounds(); }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
		// as Unity's: the first read gives the filter its own copy of a loaded model, which it may change or destroy
		public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); else if (Resources.s_Loaded.ContainsValue(sharedMesh)) sharedMesh = (Mesh)Instantiate(sharedMesh); return sharedMesh; } set { sharedMesh = value; } }
	}

	public sealed class TextMesh : Component
	{
		public TextMesh() { color = Color.white; characterSize = 1f; }
		public string text { get; set; }
		public Color color { get; set; }
		public int fontSize { get; set; }
		public float characterSize { get; set; }
	}

	public sealed class Projector : Behaviour
	{
		public Projector() { aspectRatio = 1f; orthographicSize = 10f; fieldOfView = 60f; nearClipPlane = 0.1f; farClipPlane = 100f; }
		public float aspectRatio { get; set; }
		public float orthographicSize { get; set; }
		public bool orthographic { get; set; }
		public float fieldOfView { get; set; }
		public float nearClipPlane { get; set; }
		public float farClipPlane { get; set; }
		public Material material { get; set; }
	}

	// a blank particle system lasts one second, like the other blank art
	public class ParticleSystem : Component
	{
		public struct CollisionEvent
		{
			public Vector3 normal { get; set; }
			public Vector3 velocity { get; set; }
			public Collider collider { get; set; }
		}
		bool m_Playing, m_Paused;
		public ParticleSystem() { playOnAwake = true; duration = 1f; startColor = Color.white; startSize = 1f; startSpeed = 5f; startLifetime = 1f; emissionRate = 10f; enableEmission = true; playbackSpeed = 1f; }
		public bool playOnAwake { get; set; }
		public bool loop { get; set; }
		public float duration { get; internal set; }
		public Color startColor { get; set; }
		public float startSize { get; set; }
		public float startSpeed { get; set; }
		public float startLifetime { get; set; }
		public float startRotation { get; set; }
		public float emissionRate { get; set; }
		public bool enableEmission { get; set; }
		public float playbackSpeed { get; set; }
		public float time { get; set; }
		public bool isPlaying { get { return m_Playing && !m_Paused; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { Each(withChildren, p => { if (!p.m_Playing) p.time = 0f; p.m_Playing = true; p.m_Paused = false; }); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { Each(withChildren, p => { p.m_Playing = p.m_Paused = false; p.time = 0f; }); }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { Each(withChildren, p => p.m_Paused = p.m_Playing); }
		public void Clear() { Clear(true); }
		/// <summary>
		/// Does nothing, since no particles exist here, where Unity would remove the live ones.
		/// </summary>
		public void Clear(bool withChildren) { }
		/// <summary>
		/// Makes no particles, where Unity would emit that many at once.
		/// </summary>
		public void Emit(int count) { }
		public bool IsAlive() { return IsAlive(true); }
		public bool IsAlive(bool withChildren)
		{
			bool alive = false;
			// Only whether the system is playing counts, while Unity's IsAlive stays true after
			// Stop as long as emitted particles are still alive.
			Each(withChildren, p => alive |= p.m_Playing);
			return alive;
		}
		void Each(bool withChildren, Action<ParticleSystem> action)
		{
			if (!withChildren) { action(this); return; }
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) action(p);
		}
		internal override bool OnEngineAwake() { if (playOnAwake) Play(false); return true; }
		internal override void OnEngineUpdate()
		{
			if (!m_Playing || m_Paused) return;
			time += Time.deltaTime * playbackSpeed;
			if (!loop && time >= duration) { m_Playing = false; time = 0f; }
		}
	}
}
