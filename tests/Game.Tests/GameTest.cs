// The base of every test class: a fresh temp GAME_DATA_DIR per test, a restarted player, and the lines it prints.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public abstract class GameTest : IDisposable
{
	// Every line printed since the test began (scene:, log:, sound:, command results, ...).
	protected readonly List<string> Lines = new List<string>();
	protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(DataDir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Player.Restart();
		EngineLoop.Output = Lines.Add;
	}

	public virtual void Dispose()
	{
		Directory.Delete(DataDir, true);
	}

	// The object at that path, as GameObject.Find finds it (a blank placeholder where the scene has none).
	protected static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	// A saved value as text (PlayerPrefs keeps ints and floats as text too); "" when there is none.
	protected static string Pref(string key)
	{
		return PlayerPrefs.GetString(key);
	}
}
