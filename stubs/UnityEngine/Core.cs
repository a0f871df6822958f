// Stands in for the Unity engine: Time, Application, Debug, Random, Screen, Input, PlayerPrefs, Resources, LayerMask, Gizmos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using LitJson;

namespace UnityEngine
{
	public sealed class Time
	{
		internal static double s_Time, s_FixedTime, s_Unscaled, s_LevelLoadTime;
		internal static float s_DeltaTime;
		internal static int s_FrameCount;
		internal static bool s_InFixed;
		public static float timeScale { get; set; }
		public static float fixedDeltaTime { get; set; }
		public static float maximumDeltaTime { get; set; }
		static Time() { Reset(); }
		internal static void Reset()
		{
			s_Time = s_FixedTime = s_Unscaled = s_LevelLoadTime = 0; s_DeltaTime = 0f; s_FrameCount = 0; s_InFixed = false;
			timeScale = 1f; fixedDeltaTime = 0.02f; maximumDeltaTime = 0.3333333f;
		}
		internal static void BeginFrame()
		{
			s_FrameCount++;
			s_DeltaTime = EngineLoop.FrameTime * timeScale;
			s_Time += s_DeltaTime;
			s_Unscaled += EngineLoop.FrameTime;
		}
		public static float time { get { return (float)(s_InFixed ? s_FixedTime : s_Time); } }
		public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
		public static int frameCount { get { return s_FrameCount; } }
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
		English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hugarian = 18, Hungarian = 18,
		Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27,
		Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
		Turkish = 37, Ukrainian = 38, Vietnamese = 39, Unknown = 40
	}

	public sealed class Application
	{
		internal static string s_LoadedLevelName = "";
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		// $GAME_DATA_DIR, else ./GameData
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				return Path.GetFullPath(string.IsNullOrEmpty(dir) ? "GameData" : dir);
			}
		}
		// the load happens at the end of the frame (EngineLoop.LoadSceneHandler)
		public static void LoadLevel(string name) { EngineLoop.s_PendingLoad = name; }
	}

	public sealed class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
		public static void Log(object message) { EngineLoop.Output("log: " + Text(message)); }
		/// <summary>
		/// The context is dropped; Unity uses it to highlight the object in the Editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { EngineLoop.Output("warning: " + Text(message)); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { EngineLoop.Output("error: " + Text(message)); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { EngineLoop.LogException(exception); }
		public static void LogException(Exception exception, Object context) { EngineLoop.LogException(exception); }
		/// <summary>
		/// Line drawing and Break do nothing here; Unity draws these lines in the Scene view and
		/// Break pauses the Editor.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
		public static void Break() { }
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; }
		public static Matrix4x4 matrix { get; set; }
		/// <summary>
		/// Gizmos draw nothing; Unity shows them in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public sealed class Random
	{
		static int s_Seed;
		static System.Random s_Random;
		static Random() { seed = Environment.TickCount; }
		/// <summary>
		/// Backed by System.Random, so a given seed yields a different sequence from Unity's
		/// generator with the same seed.
		/// </summary>
		public static int seed { get { return s_Seed; } set { s_Seed = value; s_Random = new System.Random(value); } }
		/// <summary>
		/// Lies in [0, 1), because NextDouble never reaches 1; Unity's value can be exactly 1.
		/// </summary>
		public static float value { get { return (float)s_Random.NextDouble(); } }
		/// <summary>
		/// This means the result is never exactly max, whereas Unity's float Range includes both
		/// ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
		// uniform over all rotations
		public static Quaternion rotation
		{
			get
			{
				float u1 = value, u2 = value * 2f * Mathf.PI, u3 = value * 2f * Mathf.PI, a = Mathf.Sqrt(1f - u1), b = Mathf.Sqrt(u1);
				return new Quaternion(a * Mathf.Sin(u2), a * Mathf.Cos(u2), b * Mathf.Sin(u3), b * Mathf.Cos(u3));
			}
		}
	}

	public sealed class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768 screen at 160 dpi whatever the display, where Unity reports the real
		/// screen.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static float dpi { get { return 160f; } }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	// no device: no tilt; the player's touches go through NGUI's UICamera and are the fingers here
	public sealed class Input
	{
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static Touch[] touches { get { return Time.frameCount == s_TouchFrame ? s_Touches : new Touch[0]; } }
		public static int touchCount { get { return touches.Length; } }
		// the player's fingers (its tap, drag and pinch), held for the next frame
		internal static Touch[] s_Touches = new Touch[0];
		internal static int s_TouchFrame;
		internal static void SetTouches(params Touch[] fingers) { s_Touches = fingers; s_TouchFrame = Time.frameCount + 1; }
		/// <summary>
		/// Always throws, even when touches holds fingers; Unity returns the touch at that index,
		/// so code here must read touches instead.
		/// </summary>
		public static Touch GetTouch(int index) { throw new IndexOutOfRangeException(); }
	}

	public struct LayerMask
	{
		// the built-in layers and those src/ names
		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"CHAR", "Build", "Bubble", "DragObjectCollider", "Obstacle" };
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
		public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(s_Names, layerName); }
	}

	// a plain text file, one KEY=VALUE a line (sorted, \n and \\ escaped), under Application.persistentDataPath;
	// every change is written at once, so nothing set is lost when the program stops, as Unity saves on quit
	public sealed class PlayerPrefs
	{
		internal static Dictionary<string, string> s_Prefs;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (s_Prefs != null) return s_Prefs;
				s_Prefs = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) s_Prefs[line.Substring(0, eq)] = line.Substring(eq + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
					}
				return s_Prefs;
			}
		}
		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> p in new SortedDictionary<string, string>(Prefs, StringComparer.Ordinal)) sb.Append(p.Key).Append('=').Append(p.Value.Replace("\\", "\\\\").Replace("\n", "\\n")).Append('\n');
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, sb.ToString());
		}
		static void Set(string key, string value) { Prefs[key] = value; Save(); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string s; int v;
			return Prefs.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string s; float v;
			return Prefs.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string s; return Prefs.TryGetValue(key, out s) ? s : defaultValue; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
	}

	// art that is not there is a blank placeholder; a ScriptableObject loads from Resources/<path>.json beside the build
	public sealed class Resources
	{
		internal static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			Object o;
			if (s_Loaded.TryGetValue(key, out o) && o) return o;
			o = Make(path, systemTypeInstance);
			if (o != null) s_Loaded[key] = o;
			return o;
		}
		static Object Make(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			// untyped: an animation clip where the folder says so, else a prefab
			if (type == typeof(Object)) type = Array.IndexOf(path.Split('/'), "Animation") >= 0 ? typeof(AnimationClip) : typeof(GameObject);
			if (typeof(ScriptableObject).IsAssignableFrom(type)) return LoadAsset(path, name, type);
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = new GameObject(name, false);
				prefab.m_Placeholder = true;
				LoadPrefab(path, prefab);
				return type == typeof(GameObject) ? (Object)prefab : prefab.GetComponent(type);
			}
			if (type == typeof(Texture)) type = typeof(Texture2D);
			if (type.IsAbstract) return null;
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			asset.m_Placeholder = true;
			if (asset is AnimationClip) ((AnimationClip)asset).LoadData(path);
			if (asset is Mesh) Cube((Mesh)asset);
			return asset;
		}
		// a model of missing art: a unit cube, two triangles a face
		static void Cube(Mesh mesh)
		{
			Vector3[] corners = new Vector3[8];
			for (int i = 0; i < 8; i++) corners[i] = new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f);
			mesh.vertices = corners;
			mesh.triangles = new int[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
		}
		static Object LoadAsset(string path, string name, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (type.IsAbstract || !File.Exists(file)) return null;
			ScriptableObject asset = ScriptableObject.CreateInstance(type);
			asset.name = name;
			JsonData data = JsonMapper.ToObject(File.ReadAllText(file));
			foreach (string k in data.Keys)
			{
				FieldInfo f = type.GetField(k, BindingFlags.Instance | BindingFlags.Public);
				if (f != null) f.SetValue(asset, FromJson(data[k], f.FieldType));
			}
			return asset;
		}
		// a prefab whose job needs its inspector values ships as Resources/<path>.json: object path below the prefab ->
		// component type -> field values, where a path names an object (or its component) of the prefab; the rest is blank
		static void LoadPrefab(string path, GameObject prefab)
		{
			LoadData(path, at => at.Length == 0 ? prefab : prefab.transform.Find(at).gameObject);
		}
		// so does a scene's, as Resources/Scenes/<name>.json with paths as GameObject.Find takes them (the player loads it);
		// a value may also be a property (a transform's position, a collider's size), a list of objects or an asset's path;
		// "" is the prefab itself; an object is inactive while its values are set, so that its scripts wake with them as in Unity
		internal static void LoadData(string path, Func<string, GameObject> find)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return;
			JsonData data = JsonMapper.ToObject(File.ReadAllText(file));
			foreach (string at in data.Keys)
			{
				GameObject g = find(at);
				bool active = g.activeSelf;
				g.SetActive(false);
				foreach (string typeName in data[at].Keys)
				{
					Type type = typeof(Resources).Assembly.GetType(typeName) ?? typeof(Resources).Assembly.GetType("UnityEngine." + typeName);
					Component c = g.GetComponent(type);
					foreach (string k in data[at][typeName].Keys)
					{
						FieldInfo f = type.GetField(k);
						PropertyInfo p = f == null ? type.GetProperty(k) : null;
						Type t = f != null ? f.FieldType : p.PropertyType;
						JsonData v = data[at][typeName][k];
						object value;
						if (t == typeof(GameObject)) value = find((string)v);
						else if (typeof(Component).IsAssignableFrom(t)) value = find((string)v).GetComponent(t);
						else if (t == typeof(List<GameObject>)) { List<GameObject> l = new List<GameObject>(); for (int i = 0; i < v.Count; i++) l.Add(find((string)v[i])); value = l; }
						else if (typeof(Object).IsAssignableFrom(t)) value = Load((string)v, t);
						else value = FromJson(v, t);
						if (f != null) f.SetValue(c, value);
						else p.SetValue(c, value, null);
					}
				}
				g.SetActive(active);
			}
		}
		static object FromJson(JsonData d, Type t)
		{
			if (d == null) return null;
			if (t == typeof(string)) return d.IsString ? (string)d : d.ToJson();
			if (t.IsEnum) return d.IsString ? Enum.Parse(t, (string)d, true) : Enum.ToObject(t, (int)d);
			if (t.IsPrimitive) return Convert.ChangeType(d.ToJson(), t, CultureInfo.InvariantCulture);
			return JsonMapper.ToObject(d.ToJson(), t);
		}
	}
}
