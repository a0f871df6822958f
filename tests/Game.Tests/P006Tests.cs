// P006 pony training: jump the hurdles, kick the hay, swipe the arrows; the result, its rewards and the best time.
using System;
using UnityEngine;
using Xunit;

public class P006Tests : GameTest
{
	static P006CountDownPanel Clock { get { return Find("Screen_TopRight/P006CountDownPanel").GetComponent<P006CountDownPanel>(); } }

	// Runs frames until the condition holds (two minutes of game time at most).
	static void WaitFor(Func<bool> condition)
	{
		for (int frames = 0; !condition(); frames++)
		{
			Assert.True(frames < 3600, "waited two minutes in vain");
			EngineLoop.Step();
		}
	}

	static bool TipShown(string name)
	{
		return Array.Exists(UnityEngine.Object.FindObjectsOfType<P006TipPanel>(), t => t.name == name);
	}

	// The scene loads behind its jump tip; closing the tip starts the run.
	void StartRun()
	{
		Player.LoadScene("P006");
		Player.Tap("UI Root/Screen_Center/TipJump/Close");
	}

	// Each hurdle's button shows before the pony reaches it; the round ends with the kick tip.
	void JumpRound(bool tapButtons)
	{
		for (int i = 1; i <= 8; i++)
		{
			WaitFor(() => Find("UI Root/JumpBtn0" + i).activeSelf);
			if (tapButtons) Player.Tap("UI Root/JumpBtn0" + i);
		}
		WaitFor(() => TipShown("TipKick"));
	}

	static bool HaystackThrown()
	{
		return Array.Exists(UnityEngine.Object.FindObjectsOfType<ThrowObj>(), t => t.rigidbody != null && t.transform.position.y > 0f);
	}

	// Kicked haystacks are laid on the heaps under Art; one has landed once its throw is over.
	static int HaystacksOnHeaps()
	{
		return Array.FindAll(Find("Art").GetComponentsInChildren<Transform>(), t => t.name == "PR_Haystack" && t.parent.name == "Art" && t.GetComponents<ThrowObj>().Length == 0).Length;
	}

	// A tap as a haystack is thrown (from the scene's throw points) kicks it when it meets the hoof.
	void Kick()
	{
		WaitFor(HaystackThrown);
		Player.Tap("Art/DragGrassheap");
	}

	void HayRound()
	{
		Player.Tap("UI Root/Screen_Center/TipKick/Close");
		for (int i = 0; i < 6; i++) Kick();
		WaitFor(() => TipShown("TipFly"));
		Player.Tap("UI Root/Screen_Center/TipFly/Close");
	}

	static UISprite[] Arrows()
	{
		return Array.FindAll(Find("Screen_Bottom/P006ArrowPanel").GetComponentsInChildren<UISprite>(), s => s.name == "Arrow");
	}

	// A row is ready for swipes once its target marker sits on the first arrow.
	static void WaitForRow(int count)
	{
		WaitFor(() => Find("Main Camera/DragFly").activeSelf && Arrows().Length == count && Arrows()[0].spriteName == "arrow_03");
	}

	// A swipe the way the arrow points, or the opposite way.
	void Swipe(UISprite arrow, bool right)
	{
		Vector3 way = arrow.transform.localRotation * Vector3.up * (right ? 200 : -200);
		Player.Drag("Main Camera/DragFly", way.x, way.y);
	}

	// Rows of 3, 3, 3 and 4 arrows; the last swipe is made once the clock shows seconds - 1, so the game ends at seconds.
	void FlyRound(int seconds)
	{
		for (int row = 0; row < 4; row++)
		{
			WaitForRow(row == 3 ? 4 : 3);
			UISprite[] arrows = Arrows();
			for (int i = 0; i < arrows.Length; i++)
			{
				if (row == 3 && i == arrows.Length - 1 && seconds > 0) WaitFor(() => Clock.Duration == seconds - 1);
				Swipe(arrows[i], true);
			}
		}
		WaitFor(() => Find("Screen_Right/EvaluatePopup/NowRecord/Num").GetComponent<UILabel>().text != "0");
		Player.Wait(2);
	}

	static string Label(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void AJumpButtonTappedInTimeClearsTheHurdleAMissedOneAddsThreeSeconds()
	{
		StartRun();
		WaitFor(() => Find("UI Root/JumpBtn01").activeSelf);
		Player.Tap("UI Root/JumpBtn01");
		WaitFor(() => Lines.Contains("log: Jump Suceess!!!"));
		Assert.DoesNotContain("log: Jump Failure!!!", Lines);
		// The clock counts a second at a time; the missed hurdle adds three at once.
		int last = Clock.Duration, most = 0;
		WaitFor(() => { most = Math.Max(most, Clock.Duration - last); last = Clock.Duration; return Lines.Contains("log: Jump Failure!!!"); });
		Assert.Equal(3, most);
		// The pony runs into the hurdle it did not jump: it is knocked over and the miss tip rises.
		GameObject hurdle = new GameObject("Hurdle02");
		hurdle.AddComponent<BoxCollider>().isTrigger = true;
		new GameObject("PR_Hurdle_B_01").transform.parent = hurdle.transform;
		Player.Wait(0.1f);
		Assert.NotNull(hurdle.transform.Find("PR_Hurdle_B_01").rigidbody);
		Assert.NotNull(hurdle.transform.Find("TipMiss"));
		WaitFor(() => TipShown("TipKick"));
	}

	[Fact]
	public void EachHaystackKickedToItsHeapCountsAndSixEndTheRound()
	{
		StartRun();
		JumpRound(false);
		Player.Tap("UI Root/Screen_Center/TipKick/Close");
		for (int i = 0; i < 5; i++) Kick();
		// The bar climbs a step a frame towards the kicks, however close they come.
		UISprite bar = Find("Screen_Top/006GameProgressPanel/Game2/Front").GetComponent<UISprite>();
		float fill = bar.fillAmount;
		EngineLoop.Step();
		Assert.Equal(0.001f, bar.fillAmount - fill, 4);
		// A haystack not kicked falls on the ground, fades, and the next one is thrown.
		WaitFor(HaystackThrown);
		GameObject missed = Array.Find(UnityEngine.Object.FindObjectsOfType<ThrowObj>(), t => t.rigidbody != null).gameObject;
		float alpha = 1;
		WaitFor(() => { if (missed) alpha = missed.renderer.material.color.a; return missed == null; });
		Assert.InRange(alpha, 0, 0.1f);
		Assert.Equal(5, HaystacksOnHeaps());
		Assert.False(TipShown("TipFly"));
		Kick();
		WaitFor(() => TipShown("TipFly"));
		Assert.Equal(6, HaystacksOnHeaps());
	}

	[Fact]
	public void TheArrowsAreSwipedInOrderAWrongSwipeRestartsTheRowAndFourRowsEndTheGame()
	{
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		int gems = GameManager.Instance.QueryGemCount();
		StartRun();
		// The arrow panel waits off-screen where it goes back to at the end.
		Transform panel = Find("Screen_Bottom/P006ArrowPanel").transform;
		Vector3 hidden = panel.localPosition;
		JumpRound(true);
		HayRound();
		WaitForRow(3);
		UISprite[] arrows = Arrows();
		Swipe(arrows[0], true);
		Assert.Equal("arrow_04", arrows[0].spriteName);
		Swipe(arrows[1], false);
		Assert.Equal("arrow_05", arrows[1].spriteName);
		Assert.True(UnityEngine.Object.FindObjectOfType<P006Pony>().IsPlaying("fly_miss"));
		FlyRound(0);
		Assert.Equal(hidden, panel.localPosition);
		int time = Clock.Duration;
		Assert.InRange(time, 40, 90);
		Assert.Equal(time + " sec.", Label("Screen_Right/EvaluatePopup/NowRecord/Num"));
		Assert.Equal(time + " sec.", Label("Screen_Right/EvaluatePopup/BestRecord/Num"));
		Assert.True(Find("Screen_Right/EvaluatePopup/Cup/_01").activeSelf);
		Assert.True(Find("Screen_Right/EvaluatePopup/NewRecord").activeSelf);
		Assert.Equal("30", Label("Screen_Right/EvaluatePopup/Coin/Num"));
		Assert.Equal(time.ToString(), Pref("P006_Record"));
		// CompleteGame takes the player back to Main, which adds the experience and the gems.
		Player.Wait(10);
		Assert.Contains("scene: Main", Lines);
		Assert.Equal("1", Pref("P006_game_completed"));
		Assert.Equal("16", Pref("EXP_PONY_1001"));
		Assert.Equal(gems + 30, GameManager.Instance.QueryGemCount());
	}

	[Theory]
	[InlineData(105, 90, "_02", 12, 30, 90)]
	[InlineData(140, 150, "_03", 8, 20, 140)]
	public void TheTimeBandGivesTheCupExperienceAndGemsAndTheBestTimeIsKept(int seconds, int record, string cup, int exp, int gems, int best)
	{
		UserData.Instance.SetValue("P006_Record", record);
		StartRun();
		JumpRound(false);
		HayRound();
		FlyRound(seconds);
		Assert.Equal(seconds, Clock.Duration);
		Assert.True(Find("Screen_Right/EvaluatePopup/Cup/" + cup).activeSelf);
		Assert.False(Find("Screen_Right/EvaluatePopup/Cup/_01").activeSelf);
		Assert.Equal(gems.ToString(), Label("Screen_Right/EvaluatePopup/Coin/Num"));
		Assert.Equal(exp, GameManager.Instance.LastExpRewardsCount);
		Assert.Equal(gems, GameManager.Instance.LastGemRewardsCount);
		Assert.Equal(best + " sec.", Label("Screen_Right/EvaluatePopup/BestRecord/Num"));
		Assert.Equal(best.ToString(), Pref("P006_Record"));
		Assert.Equal(best < record, Find("Screen_Right/EvaluatePopup/NewRecord").activeSelf);
	}

	[Fact]
	public void TheStoreClosedUnpurchasedSendsThePlayerBackToMain()
	{
		Player.LoadScene("P006");
		// The game's mini store, shown over the game, is closed unpaid.
		Store.ShowMiniStore(Store.StoreType.Game);
		Player.Tap("UI Root/MiniStore/Game/Buy");
		Player.Tap("UI Root/MiniStore/Close");
		Player.Wait(1);
		Assert.Contains("billing: purchase " + StoreTemplate.Tem("Game").IapId + " unpaid", Lines);
		Assert.Equal(new[] { "scene: P006", "scene: LoadingScene", "scene: Main" }, Lines.FindAll(l => l.StartsWith("scene: ")).ToArray());
	}
}
