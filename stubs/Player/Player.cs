// Stand-in for the Unity player: the program's entry point, the scene table, the frame loop, and the touch screen as typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

public static class Player
{
	// Scene name -> the root script the scene holds, found by name (a scene whose script is not built loads empty).
	static Dictionary<string, string> sScenes = new Dictionary<string, string> {
		{ "TitleCg", "TitleCgScene" }, { "Select", "SelectScene" }, { "Main", "MainScene" }, { "LoadingScene", "LoadingScene" },
		{ "P001", null }, { "P002", null }, { "P003", "P003Scene" }, { "P004", "P004Scene" }, { "P005", "P005Scene" },
		{ "P006", "P006Scene" }, { "P007", "P007Scene" }, { "P008", "P008Scene" }, { "P007Story", "PStory" } };

	// Generic types hold their static state per closed type: the ones the game closes.
	static string[][] sClosedGenerics = {
		new[] { "Singleton`1", "GameManager" }, new[] { "Singleton`1", "UserData" },
		new[] { "TORVILOR.IScriptableObjectReader`2", "TORVILOR.SettingReader", "TORVILOR.SettingAsset" } };

	// Game time a touch runs after the finger is lifted, a few frames for its effects.
	const float TouchSettleTime = 0.2f;
	const int DragSteps = 5;

	public static void Main(string[] args)
	{
		Restart();
		LoadScene("TitleCg");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			try
			{
				if (Command(line) == "quit") break;
			}
			catch (Exception e)
			{
				EngineLoop.LogException(e);
			}
		}
	}

	// A fresh process: the engine reset, and the static state of the game's own types (global namespace and
	// TORVILOR, the NGUI and platform stand-ins with them) back to its initial values.
	public static void Restart()
	{
		EngineLoop.Reset();
		Assembly game = typeof(Player).Assembly;
		List<Type> types = new List<Type>();
		foreach (Type t in game.GetTypes())
		{
			if ((t.Namespace == null || t.Namespace == "TORVILOR") && !t.ContainsGenericParameters && !t.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)) types.Add(t);
		}
		foreach (string[] names in sClosedGenerics)
		{
			Type[] args = Array.ConvertAll(names, game.GetType);
			if (Array.IndexOf(args, null) < 0) types.Add(args[0].MakeGenericType(args[1..]));
		}
		foreach (Type t in types)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
			}
			if (t.TypeInitializer != null)
			{
				// the runtime runs a type initializer once; a call to it from a method of our own runs it again
				DynamicMethod rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, game.ManifestModule, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, t.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
		EngineLoop.LoadSceneHandler = OnLoadScene;
	}

	// Loads a scene as Application.LoadLevel does, at the end of a frame, then runs its first frame (Start).
	public static void LoadScene(string name)
	{
		Application.LoadLevel(name);
		EngineLoop.Step();
		EngineLoop.Step();
	}

	static void OnLoadScene(string name)
	{
		EngineLoop.Output("scene: " + name);
		Resources.LoadData("Scenes/" + name, GameObject.Find);
		string script;
		sScenes.TryGetValue(name, out script);
		Type type = script != null ? typeof(Player).Assembly.GetType(script) : null;
		if (type == null)
		{
			EngineLoop.Output("player: " + name + (script != null ? "'s root script " + script + " is not built" : " has no root script in this code") + ": loaded empty");
			return;
		}
		GameObject root = new GameObject("PBase");
		root.SetActive(false);
		LinkInspectorFields(root.AddComponent(type));
		root.SetActive(true);
	}

	// The scene file links the root script's inspector references before its Awake: each public GameObject or
	// component field left empty gets the scene object of its name (NGUI names its root "UI Root"), blank here.
	static void LinkInspectorFields(Component script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(script) != null || !(f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component)))) continue;
			GameObject go = GameObject.Find(f.Name == "UIRoot" ? "UI Root" : f.Name);
			f.SetValue(script, f.FieldType == typeof(GameObject) ? go : go.GetComponent(f.FieldType));
		}
	}

	public static string Tap(string path)
	{
		return Command("tap " + path);
	}

	public static string Drag(string path, float dx, float dy)
	{
		return Command(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2}", path, dx, dy));
	}

	public static string Wait(float seconds)
	{
		return Command("wait " + seconds.ToString(CultureInfo.InvariantCulture));
	}

	// Runs one typed command and the frames it takes, prints its result as one line and returns it.
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Trim().Substring(words[0].Length).Trim();
		string result;
		GameObject target;
		switch (words[0])
		{
		case "tap":
			// tap PATH SECONDS: the finger is held down that long
			float hold;
			if (words.Length > 2 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out hold)) rest = rest.Substring(0, rest.LastIndexOf(' '));
			else hold = 0f;
			EngineLoop.Step();
			if ((target = Find(rest)) == null) { result = "tap: " + rest + " not found"; break; }
			result = "tap: " + UICamera.Touch(target, Vector2.zero, Mathf.RoundToInt(hold / EngineLoop.FrameTime));
			EngineLoop.Run(TouchSettleTime);
			break;
		case "drag":
			string path = string.Join(" ", words, 1, words.Length - 3);
			Vector2 move = new Vector2(ParseFloat(words[words.Length - 2]), ParseFloat(words[words.Length - 1]));
			EngineLoop.Step();
			if ((target = Find(path)) == null) { result = "drag: " + path + " not found"; break; }
			result = "drag: " + UICamera.Touch(target, move, DragSteps) + " by " + move;
			EngineLoop.Run(TouchSettleTime);
			break;
		case "pinch":
			result = "pinch: " + Pinch(ParseFloat(rest));
			EngineLoop.Run(TouchSettleTime);
			break;
		case "wait":
			EngineLoop.Run(ParseFloat(rest));
			result = "wait: " + rest + " s (game time " + Format(Time.time) + " s)";
			break;
		case "show":
			result = "show: " + ((target = Find(rest)) != null ? Show(target) : rest + " not found");
			break;
		case "scene":
			result = "current scene: " + Application.loadedLevelName;
			break;
		case "prefs":
			result = "prefs: " + Prefs();
			break;
		case "quit":
			result = "quit";
			break;
		default:
			result = "unknown command: " + line.Trim() + " (commands: tap PATH, drag PATH DX DY, pinch PIXELS, wait SECONDS, show PATH, scene, prefs, quit)";
			break;
		}
		EngineLoop.Output(result);
		return result;
	}

	// As GameObject.Find, where one part of the path may be NAME#N: the N-th child of that name (from 1), as a list's
	// items are named alike; nothing is made up: null where there is none.
	static GameObject Find(string path)
	{
		int hash = path.IndexOf('#');
		if (hash < 0) return GameObject.Find(path, false);
		int from = path.LastIndexOf('/', hash), to = path.IndexOf('/', hash);
		string name = path.Substring(from + 1, hash - from - 1);
		int n = int.Parse(path.Substring(hash + 1, (to < 0 ? path.Length : to) - hash - 1));
		GameObject parent = GameObject.Find(path.Substring(0, from), false);
		Transform found = null;
		for (int i = 0; parent != null && i < parent.transform.childCount && n > 0; i++)
		{
			if (parent.transform.GetChild(i).name == name && --n == 0) found = parent.transform.GetChild(i);
		}
		if (found != null && to >= 0) found = found.FindExisting(path.Substring(to + 1).Split('/'), 0);
		return found != null ? found.gameObject : null;
	}

	// The object's screen point, active state and components, with the text, sprite and alpha of its NGUI ones, a
	// widget's turn, and whether a particle system plays.
	static string Show(GameObject go)
	{
		List<string> parts = new List<string>();
		foreach (Component c in go.GetComponents<Component>())
		{
			List<string> state = new List<string>();
			if (c is UILabel) state.Add("text \"" + ((UILabel)c).text.Replace("\n", "\\n") + "\"");
			if (c is UISprite) state.Add("sprite " + ((UISprite)c).spriteName);
			if (c is UIRect) state.Add("alpha " + Format(((UIRect)c).alpha));
			if (c is UIRect && c.transform.localEulerAngles.z != 0f) state.Add("turned " + Format(c.transform.localEulerAngles.z));
			if (c is ParticleSystem) state.Add(((ParticleSystem)c).isPlaying ? "playing" : "stopped");
			parts.Add(c.GetType().Name + (state.Count > 0 ? " (" + string.Join(", ", state) + ")" : ""));
		}
		return UICamera.ScreenPoint(go) + " " + go.name + (go.activeInHierarchy ? " active: " : " inactive: ") + string.Join(", ", parts);
	}

	// Two fingers around the screen's middle, in the engine's Input.touches only: down, PIXELS further apart (closer when
	// below 0) over the drag's steps, a frame each, then lifted.
	static string Pinch(float pixels)
	{
		float gap = Mathf.Max(200f, 200f - pixels);
		Vector2 middle = new Vector2(Screen.width / 2, Screen.height / 2);
		for (int i = 0; i <= DragSteps + 1; i++)
		{
			float half = (gap + pixels * Mathf.Min(i, DragSteps) / DragSteps) / 2f;
			TouchPhase phase = i == 0 ? TouchPhase.Began : i > DragSteps ? TouchPhase.Ended : TouchPhase.Moved;
			Input.SetTouches(new Touch { phase = phase, position = middle - Vector2.right * half }, new Touch { phase = phase, position = middle + Vector2.right * half });
			EngineLoop.Step();
		}
		return "fingers " + Format(gap) + " to " + Format(gap + pixels) + " pixels apart";
	}

	// The saved file's lines (PlayerPrefs saves on each change), key=value each.
	static string Prefs()
	{
		string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		return File.Exists(file) ? string.Join(" ", File.ReadAllLines(file)) : "";
	}

	static float ParseFloat(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string Format(float f)
	{
		return f.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
