// The P007 story cutscene, then candy archery.
using System;
using UnityEngine;
using Xunit;

public class P007Tests : GameTest
{
	string[] Scenes()
	{
		return Lines.FindAll(l => l.StartsWith("scene: ")).ToArray();
	}

	[Fact]
	public void TheGameBoxPlaysTheStoryAndATapGoesOnToTheGame()
	{
		UserData.Instance.SetValue("P001_game_completed", true);
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		Player.LoadScene("Main");
		GameObject.Find("PBase").GetComponent<MainScene>().PData.GameBox.Open(true);
		Player.Wait(1);
		Lines.Clear();
		Player.Tap("Screen_Top/GameEnterBox/Root/P007");
		Player.Wait(0.3f);
		Assert.Equal(new[] { "scene: LoadingScene", "scene: P007Story" }, Scenes());
		Assert.Contains("sound: BGM_002", Lines);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Pony>());
		// before the story's end
		Player.Tap("UI Root/Story Event Mask");
		Assert.Equal(new[] { "scene: LoadingScene", "scene: P007Story", "scene: LoadingScene", "scene: P007" }, Scenes());
	}

	[Fact]
	public void TheStoryEndsByItselfWhenItsAnimationEndsOnTheSelectedPony()
	{
		PlayerPrefs.SetInt("[select_pony_key]", 1002);
		Player.LoadScene("P007Story");
		// the scene's animation controller (Resources/Scenes/P007Story.json) now acts on the pony; its blank clip lasts 1 s
		AniEventReceiver receiver = GameObject.Find("Art/StoryController").GetComponent<AniEventReceiver>();
		Assert.Equal(1002, receiver.BehaviourTarget.GetComponent<Pony>().Key);
		Player.Wait(0.5f);
		Assert.Equal(new[] { "scene: P007Story" }, Scenes());
		Player.Wait(1);
		Assert.Equal(new[] { "scene: P007Story", "scene: LoadingScene", "scene: P007" }, Scenes());
	}

	static float sRoundStart;

	// A round of the archery with Random seeded (the seed picks the first special target: 1 time, 2 points, 3 burst).
	static void StartRound(int seed)
	{
		sRoundStart = Time.time;
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		UnityEngine.Random.seed = seed;
		Player.LoadScene("P007");
		Player.Wait(0.5f);
		Player.Tap("Bow002");
		Player.Wait(0.5f);
		Player.Tap("OKBtn");
		Player.Wait(3);
	}

	// The finger held on the aim control long enough to pull the bow, then the arrow's flight; the arrow meets
	// the nearest target straight ahead (Resources/Scenes/P007.json), else the wall.
	static void Shoot(int times = 1)
	{
		for (int i = 0; i < times; i++)
		{
			Player.Tap("ControlObj 0.5");
			Player.Wait(0.5f);
		}
	}

	// Game time since the round's scene was loaded (its 60 s are over at 64.4 s, the popup is up at 67.5 s).
	static void WaitTill(float seconds)
	{
		Player.Wait(sRoundStart + seconds - Time.time);
	}

	static int Points()
	{
		return GameObject.Find("CountLabel01").GetComponent<JumpyNumber>().ResultValue;
	}

	static int Score()
	{
		return GameObject.Find("NowRecord/Num").GetComponent<JumpyNumber>().ResultValue;
	}

	static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void ABowIsChosenOkStartsTheRoundAHeldShotScoresTheCandyItHitsAndMainAddsTheRewards()
	{
		Player.LoadScene("P007");
		Player.Tap("Bow001");
		Player.Drag("Bow004", 0, 150);
		Assert.Equal(new[] { "PR_Bow_04" }, Array.ConvertAll(GameObject.Find("Art/BowPos").GetComponentsInChildren<Entity>(), e => e.name));
		StartRound(3);
		Assert.True(GameObject.Find("ControlObj").GetComponent<DragObject>().enabled);
		// Let go before 0.3 s: the bow eases back and keeps its arrow.
		Player.Tap("ControlObj");
		Assert.DoesNotContain(Lines, l => l.StartsWith("sound: P007_002"));
		Assert.NotNull(GameObject.Find("Art/BowPos/PR_Bow_02/location_Arrow_02/Arrow"));
		// The first shot meets the time target, the next the nearest candy.
		Shoot();
		Assert.Contains(Lines, l => l.StartsWith("sound: P007_002"));
		Assert.Contains("sound: P007_004", Lines);
		P007CandyAI candy = null;
		foreach (P007CandyAI c in UnityEngine.Object.FindObjectsOfType<P007CandyAI>())
			if (candy == null || c.transform.position.z < candy.transform.position.z) candy = c;
		Shoot();
		int points = new[] { 0, 10, 20, 30, 50 }[candy.CurrCandyID];
		Assert.Equal(points, Points());
		// 5 s later than a round without the time target
		WaitTill(72.5f);
		Assert.Equal(points, Score());
		Assert.Equal("5", Text("Coin/Num"));
		Player.Wait(8);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal("6", Pref("EXP_PONY_1001"));
		Assert.Equal("5", Pref("[-GEM_COUNT-]"));
		Assert.Equal(points.ToString(), Pref("P007_Record"));
	}

	[Fact]
	public void TheTimeTargetAddsFiveSeconds()
	{
		StartRound(3);
		Shoot();
		// The bow's shot plays once: its end is told once, not again while the clip stays stopped.
		int ends = 0;
		GameObject.Find("Art/BowPos").GetComponentInChildren<Entity>().OnAnimationCompleted += () => ends++;
		Player.Wait(1);
		Assert.Equal(1, ends);
		// Without it the round is over at 64.4 s.
		WaitTill(67);
		Assert.DoesNotContain("sound: P007_012", Lines);
		Player.Wait(3);
		Assert.Contains("sound: P007_012", Lines);
	}

	[Fact]
	public void TheBurstTargetTurnsTheLiveCandiesIntoFiftiesAndOnlyFiftiesComeForSixSeconds()
	{
		StartRound(2);
		Player.Wait(2);
		Vector3[] before = Array.ConvertAll(UnityEngine.Object.FindObjectsOfType<P007CandyAI>(), c => c.transform.position);
		Shoot();
		P007CandySpc03AI[] fifties = UnityEngine.Object.FindObjectsOfType<P007CandySpc03AI>();
		Assert.All(before, p => Assert.Contains(fifties, f => f.transform.position == p));
		Assert.All(fifties, f => Assert.Equal(4, f.CurrCandyID));
		Player.Wait(5);
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<P007CandyAI>());
		Assert.All(UnityEngine.Object.FindObjectsOfType<P007CandyAI>(), c => Assert.Equal(4, c.CurrCandyID));
		// A second burst turns only the candies there are now.
		Player.Wait(2);
		// After the burst the special targets come again.
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<P007SpcAI>());
		int live = 0;
		foreach (RandomTarget r in UnityEngine.Object.FindObjectsOfType<RandomTarget>()) live += r.CandyStart.transform.childCount;
		int count = UnityEngine.Object.FindObjectsOfType<P007CandySpc03AI>().Length;
		GameObject.Find("PBase").SendMessage("InitSpc03Candy");
		Assert.Equal(count + live, UnityEngine.Object.FindObjectsOfType<P007CandySpc03AI>().Length);
	}

	[Fact]
	public void AHitCandyGoesAndNoTargetComesOnceTheTimeIsUp()
	{
		StartRound(1);
		// The ninth shot meets a candy near the end of its way in: it shrinks and is gone 2.35 s after the hit.
		Shoot(9);
		Player.Wait(2.5f);
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<P007CandyAI>(), c => !c.collider.enabled);
		// The round's last special target has flown off by 68.4 s, the last candy by 71 s.
		WaitTill(72);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<P007CandyAI>());
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<P007SpcAI>());
	}

	// 1200 points and more: gold, points/60+8 gems, 12 experience; over 900: silver, +8 and 8; else copper, +5 and 6.
	[Theory]
	[InlineData(0, 0, 0, "_03", 6)]
	[InlineData(25, 901, 1199, "_02", 8)]
	[InlineData(30, 1200, 9999, "_01", 12)]
	public void TheScoreBandGivesItsCupGemsAndExperience(int shots, int least, int most, string cup, int exp)
	{
		StartRound(1);
		Shoot(shots);
		WaitTill(67.5f);
		int points = Score();
		Assert.InRange(points, least, most);
		Assert.True(GameObject.Find("Cup/" + cup).activeSelf);
		Assert.Equal((points / 60 + (points > 900 ? 8 : 5)).ToString(), Text("Coin/Num"));
		Assert.Equal(exp, GameManager.Instance.LastExpRewardsCount);
	}

	[Fact]
	public void OnlyAHigherScoreIsANewRecord()
	{
		StartRound(1);
		Shoot(10);
		WaitTill(68.5f);
		Assert.True(GameObject.Find("NewRecord").activeSelf);
		string record = Score().ToString();
		Assert.Equal(record, Text("BestRecord/Num"));
		Assert.Equal(record, Pref("P007_Record"));
		// A lower score: the record stays and is shown as the best.
		StartRound(1);
		Shoot(1);
		WaitTill(68.5f);
		Assert.Equal(150, Score());
		Assert.False(GameObject.Find("NewRecord").activeSelf);
		Assert.Equal(record, Text("BestRecord/Num"));
		Assert.Equal(record, Pref("P007_Record"));
	}
}
