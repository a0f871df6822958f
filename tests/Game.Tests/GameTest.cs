// The base of every test class: a fresh temp GAME_DATA_DIR per test and a restarted player.
using System;
using System.Collections.Generic;
using System.IO;

public abstract class GameTest : IDisposable
{
	// Every line the game printed during the test.
	protected readonly List<string> Lines = new List<string>();
	protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(DataDir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Player.Restart();
	}

	public virtual void Dispose()
	{
		Directory.Delete(DataDir, true);
	}
}
