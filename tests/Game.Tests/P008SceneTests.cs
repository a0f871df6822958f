// The pony race (scene P008), on the track of Resources/Scenes/P008.json (AI ponies on the lanes beside the
// player's, generators, speed pickups, the end point), or on a track a test lays out in the player's lane instead.
using System;
using UnityEngine;
using Xunit;

public class P008SceneTests : GameTest
{
	const string Popup = "UI Root/Screen_Right/EvaluatePopup/";

	static P008Player Me { get { return UnityEngine.Object.FindObjectOfType<P008Player>(); } }

	// The scene without its track's obstacles and pickups.
	static void LoadEmptyTrack()
	{
		Player.LoadScene("P008");
		UnityEngine.Object.DestroyImmediate(Find("Art/Track"));
	}

	// A generator as the scene holds one: its keys are set before it wakes.
	static void Generator(string keys, float x, float lane = 0)
	{
		GameObject go = new GameObject("Generator");
		go.SetActive(false);
		go.transform.position = new Vector3(x, 0, lane);
		go.AddComponent<P008ObstacleGenerator>().ObstacleKeys = keys;
		go.SetActive(true);
	}

	static GameObject Pickup(float x)
	{
		GameObject go = new GameObject("SpeedUp");
		go.AddComponent<BoxCollider>();
		go.transform.position = new Vector3(x, 0, 0);
		return go;
	}

	static int Count(string name)
	{
		return Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == name).Length;
	}

	static float Energy()
	{
		return Find("UI Root/Screen_BottomRight/EnergyBar/front").GetComponent<UISprite>().fillAmount;
	}

	// Runs frames until it holds (at most 40 s of game time).
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 1200 && !done(); i++) Player.Wait(EngineLoop.FrameTime);
		Assert.True(done());
	}

	void UntilSound(string name)
	{
		Until(() => Lines.Contains("sound: " + name));
	}

	[Fact]
	public void TheFirstTapStartsTheRaceAndEachTapJumps()
	{
		Player.LoadScene("P008");
		Player.Wait(2.5f);
		Assert.Contains("alpha 1", Player.Command("show TapHint"));
		Assert.Equal(0, Me.transform.position.x);
		Player.Tap("TouchBoard");
		Assert.Contains("sound: princessVoice_037", Lines);
		Assert.True(Me.animation.IsPlaying("fly_jump"));
		Player.Wait(1);
		Assert.Contains("alpha 0", Player.Command("show TapHint"));
		Assert.Equal(0, Find("UI Root/Screen_Top/ProgressBar").transform.localPosition.y);
		Assert.True(Me.animation.IsPlaying("fly_rush"));
		Assert.All(UnityEngine.Object.FindObjectsOfType<P008Pony>(), p => Assert.True(p.transform.position.x > 1));
		Player.Tap("TouchBoard");
		Assert.True(Me.animation.IsPlaying("fly_jump"));
		Assert.Single(Lines, "sound: princessVoice_037");
	}

	[Fact]
	public void EachObstacleKindSlowsOrStopsThePonyAsItsTemplateSays()
	{
		LoadEmptyTrack();
		// The model's miss clips last two seconds (a blank clip lasts one).
		Me.AnimationSpeed = 0.5f;
		Generator("1001", 4);
		Generator("1002", 10);
		Generator("1003", 16);
		Generator("1004", 22);
		Generator("1004", 1.5f, 3);
		Player.Tap("TouchBoard");
		// The hurdle: 0.3x, then standing still until its clip ends.
		UntilSound("P008_004");
		Assert.Equal(0.6f, Me.DestSpeed, 3);
		Player.Wait(1.2f);
		float x = Me.transform.position.x;
		Player.Wait(0.3f);
		Assert.Equal(x, Me.transform.position.x);
		Player.Wait(0.6f);
		Assert.Equal(2, Me.DestSpeed);
		// The typhoon and the banana: 0.6x until the clip ends.
		UntilSound("P008_005");
		Assert.Equal(1.2f, Me.DestSpeed, 3);
		Player.Wait(2);
		Assert.Equal(2, Me.DestSpeed);
		UntilSound("P008_007");
		Assert.Equal(1.2f, Me.DestSpeed, 3);
		// The snow cloud keeps the speed and snows over the screen, only for the player's own pony (an AI
		// hit its cloud at the start: the cloud snowed, the screen did not).
		Assert.Equal(1, Count("SnowCloud"));
		Assert.Equal(0, Count("SnowCamera"));
		UntilSound("P008_006");
		Player.Wait(1);
		Assert.Equal(2, Me.DestSpeed);
		Assert.Equal(1, Count("SnowCamera"));
	}

	[Fact]
	public void ThreeSpeedPickupsStartARushThatEndsWithTheBarOrOnAnObstacle()
	{
		LoadEmptyTrack();
		Player.Tap("TouchBoard");
		GameObject first = Pickup(3), second = Pickup(4), third = Pickup(5);
		Until(() => !first);
		Assert.Equal(2.2f, Me.DestSpeed, 3);
		Until(() => !second);
		Player.Wait(0.4f);
		Assert.Equal(2 / 3f, Energy(), 3);
		Until(() => !third);
		Assert.Equal(2.5f, Me.DestSpeed, 3);
		Player.Wait(3.5f);
		Assert.Equal(2, Me.DestSpeed);
		Assert.Equal(0, Energy());
		// A second rush, broken by the typhoon: back to 1x after its clip, not to the rush.
		Pickup(12);
		Pickup(13);
		third = Pickup(14);
		Generator("1002", 18);
		Until(() => !third);
		Assert.Equal(2.5f, Me.DestSpeed, 3);
		UntilSound("P008_005");
		Assert.Equal(1.2f, Me.DestSpeed, 3);
		Player.Wait(1);
		Assert.Equal(2, Me.DestSpeed);
		Assert.Equal(0, Energy());
	}

	[Theory]
	[InlineData(1, 30, 16)]
	[InlineData(2, 20, 12)]
	[InlineData(3, 15, 8)]
	public void ThePodiumRanksByPositionAndTheRewardsGoByPlace(int place, int gems, int exp)
	{
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		Player.LoadScene("P008");
		Player.Tap("TouchBoard");
		UntilSound("P008_008");
		// When the player crosses the line, place - 1 of the AIs are ahead.
		int ahead = place - 1;
		foreach (P008AI ai in UnityEngine.Object.FindObjectsOfType<P008AI>())
		{
			ai.transform.position = new Vector3(Me.transform.position.x + (ahead-- > 0 ? 5 : -5), 0, ai.transform.position.z);
		}
		Player.Wait(4);
		Assert.Equal("Ranking_" + place, Me.transform.parent.name);
		for (int i = 1; i <= 3; i++)
		{
			Assert.Contains(i == place ? " active" : " inactive", Player.Command("show " + Popup + "Ranking_" + i));
		}
		Assert.Contains("text \"" + gems + "\"", Player.Command("show " + Popup + "Num"));
		Assert.Equal("P008", Application.loadedLevelName);
		// The popup closes on a tap, or by itself after 4 s.
		if (place == 1)
		{
			Player.Tap(Popup + "TouchBoard");
		}
		else
		{
			Player.Wait(4.5f);
		}
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal("1", Pref("P008_game_completed"));
		Player.Wait(3);
		Assert.Equal(gems.ToString(), Pref("[-GEM_COUNT-]"));
		Assert.Equal(exp.ToString(), Pref("EXP_PONY_1001"));
	}

	[Fact]
	public void TheStoreClosedUnboughtSendsThePlayerBackToMain()
	{
		Player.LoadScene("P008");
		Store.ShowMiniStore(Store.StoreType.Game);
		Player.Wait(1);
		Player.Tap("UI Root/MiniStore/Close");
		Player.Wait(1);
		Assert.Equal(new[] { "scene: P008", "scene: LoadingScene", "scene: Main" }, Lines.FindAll(l => l.StartsWith("scene: ")).ToArray());
		// Bought, the race goes on.
		Player.LoadScene("P008");
		Store.ShowMiniStore(Store.StoreType.Game);
		Billing.TestPays = true;
		Player.Wait(1);
		Player.Tap("UI Root/MiniStore/Game/Buy");
		Player.Tap("UI Root/MiniStore/Close");
		Player.Wait(1);
		Assert.Equal("P008", Application.loadedLevelName);
	}
}
