// P005, the music crystals (a tune taught part by part) and the magic-circle drawing.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class P005SceneTests : GameTest
{
	const string Brush = "Art/PaintBrush";

	// Loads P005 with Random seeded so that the scene's first draw picks that tune (StringsTemplate 1013..1015).
	static void LoadWithTune(int tune)
	{
		int seed = 0;
		do {
			UnityEngine.Random.seed = ++seed;
		} while (1013 + UnityEngine.Random.Range(0, 3) != tune);
		UnityEngine.Random.seed = seed;
		Player.LoadScene("P005");
	}

	// Runs frames while the crystals take no touch (a part being shown); the crystals lit, as "key:label".
	List<string> WatchPart(List<float> litTimes = null)
	{
		List<string> lit = new List<string>();
		float[] since = new float[8];
		for (int frame = 0; frame < 1500 && (frame == 0 || !GameObject.Find("Art/01/1").collider.enabled); frame++) {
			EngineLoop.Step();
			for (int key = 1; key <= 7; key++) {
				string text = GameObject.Find("MusicTip/0" + key).GetComponent<UILabel>().text;
				if (text != "" && since[key] == 0f) {
					lit.Add(key + ":" + text);
					since[key] = Time.time;
				} else if (text == "" && since[key] != 0f) {
					if (litTimes != null) litTimes.Add(Time.time - since[key]);
					since[key] = 0f;
				}
			}
		}
		return lit;
	}

	List<string> Sounds(string prefix)
	{
		return Lines.FindAll(l => l.StartsWith("sound: " + prefix));
	}

	// The game's end: the gem popup is opened, and Main adds the gems.
	void OpenGemPopupBackToMain()
	{
		GameManager gm = GameManager.Instance;
		Assert.Equal("1", Pref("P005_game_completed"));
		Assert.InRange(gm.LastExpRewardsCount, 4, 6);
		Assert.InRange(gm.LastGemRewardsCount, 8, 12);
		int gems = gm.QueryGemCount() + gm.LastGemRewardsCount;
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<GemRewardsPopup>());
		Player.Tap("UI Root/GemRewardsPopup/TouchBoard");
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		Player.Wait(3);
		Assert.Contains("scene: Main", Lines);
		Player.Wait(3);
		Assert.Equal(gems, gm.QueryGemCount());
	}

	// Drags the brush to each point of the guide line, from its second.
	static void Trace(string guide, int points = int.MaxValue)
	{
		List<Vector3> line = new List<Vector3>(GameObject.Find(guide).GetComponent<P005Line>().mLinePos);
		for (int i = 1; i < line.Count && i <= points; i++) {
			Vector3 move = Camera.main.WorldToScreenPoint(line[i]) - Camera.main.WorldToScreenPoint(GameObject.Find(Brush).transform.position);
			Player.Drag(Brush, move.x, move.y);
		}
	}

	// Waits for the guide line to be drawn: then the brush takes touches.
	static void WaitForBrush()
	{
		for (int i = 0; i < 100 && !GameObject.Find(Brush).collider.enabled; i++) {
			Player.Wait(0.5f);
		}
	}

	[Fact]
	public void TheTuneIsShownPartByPartAndRepeatedOnTheCrystalsThenTheGameCompletes()
	{
		LoadWithTune(1013);
		// "3:3,4:3,5:5-3:3,2:2,3:2-5:5,2:2,1:1-2:1,3:3,1:1,6:12": each part's keys (lit and labelled with their
		// place in the part) and the sound each one plays, "P005:keyNN" of its audio number.
		string[][] keys = { new[]{"3", "4", "5"}, new[]{"3", "2", "3"}, new[]{"5", "2", "1"}, new[]{"2", "3", "1", "6"} };
		string[][] audio = { new[]{"03", "03", "05"}, new[]{"03", "02", "02"}, new[]{"05", "02", "01"}, new[]{"01", "03", "01", "12"} };
		Player.Tap("Art/01");
		List<string> expectedSounds = new List<string>();
		for (int part = 0; part < keys.Length; part++) {
			List<string> lit = WatchPart();
			Assert.Equal(keys[part].Length, lit.Count);
			for (int i = 0; i < keys[part].Length; i++) {
				Assert.Equal(keys[part][i] + ":" + (i + 1), lit[i]);
				Player.Tap("Art/01/" + keys[part][i]);
			}
			foreach (string a in audio[part]) expectedSounds.Add("sound: P005_key" + a + "_A");
			foreach (string a in audio[part]) expectedSounds.Add("sound: P005_key" + a + "_A");
		}
		Assert.Equal(expectedSounds, Sounds("P005_key"));
		Player.Wait(1);
		Assert.Contains("sound: P005_1013", Lines);
		Assert.Equal("", Pref("P005_game_completed"));
		// 8 s later the pony goes back, and the game completes 5 s after it arrives.
		Player.Wait(14);
		OpenGemPopupBackToMain();
	}

	[Fact]
	public void AWrongCrystalReplaysThePartSlowerUpTo2sANoteAndARightPartResetsIt()
	{
		LoadWithTune(1013);
		Player.Tap("Art/01");
		List<float> lit = new List<float>();
		WatchPart(lit);
		Assert.InRange(lit[0], 1f, 1.15f);
		Player.Tap("Art/01/3");
		// Key 1 is not the part's second: the miss sounds, all seven keys flash, the part is shown again, slower.
		Player.Tap("Art/01/1");
		Assert.Contains("sound: P005_keyMiss", Lines);
		float[] expected = { 1.2f, 1.4f, 1.6f, 1.8f, 2f, 2f };
		for (int miss = 0; miss < expected.Length; miss++) {
			lit.Clear();
			List<string> keys = WatchPart(lit);
			Assert.Equal(new[]{"3:1", "4:2", "5:3"}, keys);
			Assert.InRange(lit[0], expected[miss], expected[miss] + 0.15f);
			if (miss < expected.Length - 1) Player.Tap("Art/01/4");
		}
		Assert.Equal(expected.Length, Sounds("P005_keyMiss").Count);
		foreach (string key in new[]{"3", "4", "5"}) Player.Tap("Art/01/" + key);
		lit.Clear();
		Assert.Equal(new[]{"3:1", "2:2", "3:3"}, WatchPart(lit));
		Assert.InRange(lit[0], 1f, 1.15f);
	}

	[Fact]
	public void TracingTheGuideCurvesDrawsThemAndTwoDrawingsCompleteTheGame()
	{
		LoadWithTune(1013);
		Player.Tap("Art/02");
		for (int drawing = 0; drawing < 2; drawing++) {
			WaitForBrush();
			List<Vector3> guide = new List<Vector3>(GameObject.Find("Art/Display").GetComponent<P005Line>().mLinePos);
			Assert.True(guide.Count > 2);
			Trace("Art/Display");
			// The drawn line holds the guide's points; a circle in two strokes shows its second guide then.
			Assert.Equal(guide, GameObject.Find("Art/Draw").GetComponent<P005Line>().mLinePos);
			if (GameObject.Find("Art/Display2").GetComponent<P005Line>().mIsCreated) {
				WaitForBrush();
				Trace("Art/Display2");
			}
			Assert.False(GameObject.Find(Brush).collider.enabled);
		}
		Assert.Equal("", Pref("P005_game_completed"));
		Player.Wait(30);
		OpenGemPopupBackToMain();
	}

	[Fact]
	public void LeavingTheBandAroundTheCurveDropsTheStrokeAndANewTouchGoesOn()
	{
		LoadWithTune(1013);
		Player.Tap("Art/02");
		WaitForBrush();
		List<Vector3> guide = GameObject.Find("Art/Display").GetComponent<P005Line>().mLinePos;
		List<Vector3> drawn = GameObject.Find("Art/Draw").GetComponent<P005Line>().mLinePos;
		Vector3 start = GameObject.Find(Brush).transform.position;
		// 100 pixels square off the first stretch, a third of a unit from the curve (the band is 0.1).
		Vector3 along = Camera.main.WorldToScreenPoint(guide[1]) - Camera.main.WorldToScreenPoint(start);
		Vector3 off = new Vector3(-along.y, along.x, 0f).normalized * 100f;
		Player.Drag(Brush, off.x, off.y);
		Assert.Equal(start, GameObject.Find(Brush).transform.position);
		Assert.Equal(2, drawn.Count);
		Assert.DoesNotContain(Lines, l => l.StartsWith("sound: P005_014"));
		// Within the band, short of the next point, the brush glides onto the curve; there it reaches the point.
		Player.Drag(Brush, along.x * 0.5f + off.x * 0.1f, along.y * 0.5f + off.y * 0.1f);
		Assert.Equal(2, drawn.Count);
		Assert.NotEqual(start, GameObject.Find(Brush).transform.position);
		Trace("Art/Display", 1);
		Assert.Equal(guide[1], drawn[1]);
		Assert.Equal(3, drawn.Count);
	}

	[Fact]
	public void TheLinesCanvasIsSetToTheLineCameraOnEachVisit()
	{
		for (int visit = 0; visit < 2; visit++) {
			LoadWithTune(1013);
			Player.Tap("Art/02");
			WaitForBrush();
			Camera cam = Array.Find(UnityEngine.Object.FindObjectsOfType<Camera>(), c => c.name == "BackCamera");
			Assert.Equal(cam.nearClipPlane + 0.1f, GameObject.Find("VectorCanvas").GetComponent<Canvas>().planeDistance);
			Player.LoadScene("Main");
		}
	}
}
