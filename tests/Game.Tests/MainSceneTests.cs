// The island (scene Main), its stages, the game box, the pony's info, rewards and the daily login.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact sets saved data first, then loads Main through Player and checks the scene objects,
/// the saved prefs and the logged Lines.
/// </summary>
public class MainSceneTests : GameTest
{
	/// <summary>
	/// Prefix joined with a game name such as "P002" to reach that game's entry; trimmed of its
	/// final slash, it names the Root object itself for the "show" command.
	/// </summary>
	const string Box = "Screen_Top/GameEnterBox/Root/";
	const string Goback = "Screen_TopLeft/MainGameMenu/Goback";

	static MainPony Pony()
	{
		// Assumes one MainPony in the loaded scene and returns the first one found.
		return UnityEngine.Object.FindObjectOfType<MainPony>();
	}

	static long Now()
	{
		// Whole seconds counted from DateTime's tick origin, the unit the tests write to
		// "[LastLoginTimes]"; in this unit 86401 is one day and one second.
		return DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
	}

	// Main without the day's login panel, as on a second visit the same day.
	static void LoadMain()
	{
		// Written before the load because the scene reads the login time as it starts.
		PlayerPrefs.SetString("[LastLoginTimes]", Now().ToString());
		Player.LoadScene("Main");
	}

	[Fact]
	public void TheSelectedPonyWalksTheSavedIsland()
	{
		PlayerPrefs.SetInt("[select_pony_key]", 1002);
		UserData.Instance.SetValue("[BuildingUnits]", "2,3,1,1015;5,5,0,1001;");
		// A fixed seed makes anything the scene places at random the same on every run.
		UnityEngine.Random.seed = 1;
		LoadMain();
		BuildingMap map = GameObject.Find("Art/BuildingMap").GetComponent<BuildingMap>();
		// Units come back as "x,y,rotation,id", in the order the saved string gave them.
		Assert.Equal(new[] { "2,3,1,1015", "5,5,0,1001" }, map.QueryBuildUnits().ConvertAll(u => u.GetArchivesStr()).ToArray());
		// 1015 is 2x1: a quarter turn covers (2,3) and (2,4).
		Assert.Equal(1, map.GetGridObstacleNum(2, 4));
		// The turned 1015 grows along y only, so the cell beside it in x stays free.
		Assert.Equal(0, map.GetGridObstacleNum(3, 3));
		Assert.Equal(1002, Pony().Key);
		Assert.Equal(MainScene.SceneStage.Standard, Pony().CurSceneStage);
		// A tap on the ground sends it to that cell's middle.
		Vector3 start = Pony().transform.position;
		Player.Tap("Art/BuildingMap/GridsShower");
		Vector3 target = Pony().Agent.destination;
		// Only the fractional part is checked, to three decimals, so any cell under the tap
		// passes.
		Assert.Equal(0.5f, target.x - Mathf.Floor(target.x), 3);
		Player.Wait(1);
		// One second lets the agent move off its start.
		Assert.NotEqual(start, Pony().transform.position);
	}

	[Fact]
	public void ThePrincessBubbleOpensTheGameBoxAndP002IsEntered()
	{
		LoadMain();
		// Time for the princess to settle before her talk bubble is tapped.
		Player.Wait(5.5f);
		MainPrincess princess = UnityEngine.Object.FindObjectOfType<MainPrincess>();
		Assert.Contains("Root inactive", Player.Command("show " + Box.TrimEnd('/')));
		Player.Tap(princess.name + "/PR_Talk");
		Assert.Contains("Root active", Player.Command("show " + Box.TrimEnd('/')));
		// Cleared so that only the scene loads caused by the next tap are compared; a game is
		// entered through LoadingScene.
		Lines.Clear();
		Player.Tap(Box + "P002");
		Player.Wait(0.5f);
		Assert.Equal(new[] { "scene: LoadingScene", "scene: P002" }, Lines.FindAll(l => l.StartsWith("scene: ")).ToArray());
	}

	static string Icon(string game)
	{
		// Checked against the template's EnableIcon or DisableIcon to tell an open game from a
		// closed one.
		return GameObject.Find(Box + game + "/Icon").GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void GamesOpenInTheirChainTheNewOneShinesAndPaidOnesWaitOutTheirLock()
	{
		// P002 just completed opens P003; the adventure opens the paid games, P006 played an hour ago.
		GameManager.Instance.CompleteGame(PageNumber.P002);
		UserData.Instance.SetValue("P001_game_completed", true);
		// The open time is stored one hour ahead, so P006's lock label counts down from just under
		// an hour.
		PlayerPrefs.SetString("P006_GAME_OPEN_TIME", DateTime.Now.AddHours(1).Ticks.ToString());
		LoadMain();
		// Opened directly, without the princess bubble, to reach the items at once.
		GameObject.Find("PBase").GetComponent<MainScene>().PData.GameBox.Open(true);
		Player.Wait(1);
		Assert.Equal(GameTemplate.Tem("P003").EnableIcon, Icon("P003"));
		Assert.Equal(GameTemplate.Tem("P004").DisableIcon, Icon("P004"));
		// Only the newly opened game plays its particles; the completed P002 does not.
		Assert.True(GameObject.Find(Box + "P003").GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.False(GameObject.Find(Box + "P002").GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.StartsWith("00:59:", GameObject.Find(Box + "P006/LimitTime").GetComponent<UILabel>().text);
		// A closed game shakes the one to play first; a locked one offers the store.
		Player.Tap(Box + "P004");
		Assert.True(GameObject.Find(Box + "P003").GetComponent<GameEnterBoxItem>().IsInvoking("OnShake"));
		Lines.Clear();
		Player.Tap(Box + "P006");
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Store>());
		// A locked game brings up the store and loads no scene.
		Assert.DoesNotContain(Lines, l => l.StartsWith("scene: "));
	}

	[Fact]
	public void MiniGameRewardsAreAddedOnReturnOnceAndTheLevelGiftGivesItsGems()
	{
		GameManager gm = GameManager.Instance;
		gm.SetPonyExp(1001, 25);
		gm.SetGemCount(100);
		// Two games played since: the last one's experience, both games' gems (as PMiniGame leaves them).
		gm.LastExpRewardsCount = 6;
		// Worked numbers: experience 25 + 6 = 31, which is level 3, and gems 100 + 20 = 120.
		gm.LastGemRewardsCount = 12 + 8;
		LoadMain();
		Player.Wait(3);
		Assert.Equal(0, gm.LastExpRewardsCount);
		Assert.Equal(0, gm.LastGemRewardsCount);
		Assert.Equal("31", Pref("EXP_PONY_1001"));
		Assert.Equal("3", Pref("LEVEL_PONY_1001"));
		// The counters are zeroed once they are added, which keeps a later load from adding them
		// again.
		Assert.Equal("120", Pref("[-GEM_COUNT-]"));
		Player.Wait(1);
		Player.Tap("UI Root/LevelUpPopup/TouchBoard");
		Player.Wait(5);
		// Tapping the level-up popup pays the level gift: 200 − 120 = 80 gems.
		Assert.Equal("200", Pref("[-GEM_COUNT-]"));
		LoadMain();
		Player.Wait(3);
		// Second load: the zeroed counters add nothing, so the values stay the same.
		Assert.Equal("31", Pref("EXP_PONY_1001"));
		Assert.Equal("200", Pref("[-GEM_COUNT-]"));
	}

	[Fact]
	public void TheDailyRewardGivesDayNOnceADayAndDayNPlusOneTheNext()
	{
		// Loaded without writing "[LastLoginTimes]", so the day's login panel is shown.
		Player.LoadScene("Main");
		Player.Wait(1);
		Player.Tap("UI Root/LoginPanel/Day1/CanGet");
		Player.Wait(4);
		// Day 1 gives 20 gems; day 2 adds 30 more, which makes 50.
		Assert.Equal("20", Pref("[-GEM_COUNT-]"));
		Assert.Equal("1", Pref("[LoginDays]"));
		Player.LoadScene("Main");
		Player.Wait(1);
		// A second load on the same day shows no panel.
		Assert.Null(UnityEngine.Object.FindObjectOfType<LoginPanel>());
		// A day later, day 2; after day 7 comes day 1.
		PlayerPrefs.SetString("[LastLoginTimes]", (Now() - 86401).ToString());
		Player.LoadScene("Main");
		Player.Wait(1);
		Player.Tap("UI Root/LoginPanel/Day2/CanGet");
		Player.Wait(4);
		Assert.Equal("50", Pref("[-GEM_COUNT-]"));
		Assert.Equal("2", Pref("[LoginDays]"));
		// After day 7 the count wraps, so the panel offers day 1 again.
		PlayerPrefs.SetInt("[LoginDays]", 7);
		PlayerPrefs.SetString("[LastLoginTimes]", (Now() - 86401).ToString());
		Player.LoadScene("Main");
		Player.Wait(1);
		Assert.Equal(1, UnityEngine.Object.FindObjectOfType<LoginPanel>().Day);
	}

	[Fact]
	public void ThePortraitOpensTheLevelRewardsMarkedUpToTheLevel()
	{
		GameManager.Instance.SetPonyExp(1001, 35);
		LoadMain();
		Player.Wait(1);
		Player.Tap("Screen_TopRight/PonyInfoBox/Root");
		// At 35 experience the label reads 5 into a 30-point level.
		Assert.Equal("5/30", GameObject.Find("UI Root/LevelRewardsPopup/ExpDes").GetComponent<UILabel>().text);
		LevelRewardsItem[] items = UnityEngine.Object.FindObjectsOfType<LevelRewardsItem>();
		// Rewards up to the pony's level are marked open; higher ones are not.
		Assert.Contains(items, i => i.Level == 2 && i.IsOpen);
		Assert.Contains(items, i => i.Level == 4 && !i.IsOpen);
	}

	[Fact]
	public void TappingThePonyComesUpCloseWhereStrokingCaressesItUntilGoback()
	{
		LoadMain();
		Player.Wait(1);
		Player.Tap("Art/PonyRoot/1001");
		Player.Wait(1.5f);
		Assert.Equal(MainScene.SceneStage.NearView, Pony().CurSceneStage);
		Player.Drag("Art/PonyRoot/1001", 0, 800);
		Assert.True(Pony().animation.IsPlaying("caress_01"));
		Player.Tap(Goback);
		Assert.Equal(MainScene.SceneStage.Standard, Pony().CurSceneStage);
	}

	[Fact]
	public void APonyHeldWhileItsTapComesUpCloseNoLongerHoldsTheCamera()
	{
		LoadMain();
		Player.Wait(1);
		Player.Tap("Art/PonyRoot/1001");
		// Pressed again and held while the tap's animation ends and brings NearView.
		Player.Command("tap Art/PonyRoot/1001 1");
		Assert.Equal(MainScene.SceneStage.NearView, Pony().CurSceneStage);
		// Up close, the standard stage must no longer be scheduling the check that keeps the pony
		// in view.
		Assert.False(UnityEngine.Object.FindObjectOfType<MainScene_Standard>().IsInvoking("OnLimitPonyInViewPortRegion"));
	}

	[Fact]
	public void ATapOnTheIslandWalksThePonyToTheCellUnderTheFinger()
	{
		UserData.Instance.SetValue("[BuildingUnits]", "5,7,0,1002;");
		LoadMain();
		Player.Wait(1);
		// 1002 stands on cell (5,7): a tap on it sends the pony to the middle of the cell under the finger.
		Player.Tap("Art/BuildingMap/Build_21");
		// Cell (5,7) gives (5.5, 0, 7.5): half a cell added in x and z, with the height at 0.
		Assert.Equal(new Vector3(5.5f, 0f, 7.5f), Pony().Agent.destination);
	}

	[Fact]
	public void APinchInToTheClosestZoomComesUpCloseWithThePonyLowInTheMiddle()
	{
		LoadMain();
		Player.Wait(1);
		// A pinch large enough to reach the closest zoom.
		Player.Command("pinch 600");
		Player.Wait(1);
		Assert.Equal(MainScene.SceneStage.NearView, Pony().CurSceneStage);
		// The pony where MainScene_NearView aims: the screen's middle, 0.2 up.
		Vector3 at = Camera.main.WorldToScreenPoint(Pony().transform.position);
		// These numbers take a 1024×768 screen: x = 512 is its middle, and y = 0.2 × 768 = 153.6,
		// both checked to one decimal.
		Assert.Equal(512f, at.x, 1);
		Assert.Equal(0.2f * 768, at.y, 1);
	}

	[Fact]
	public void ThePortalFliesThePonyIntoTheAdventure()
	{
		LoadMain();
		Player.Wait(1);
		Lines.Clear();
		Player.Tap("Art/AdvEntranceBuild");
		// The tap alone switches the pony to the Adventure stage; the flight takes up most of the
		// eight seconds that follow.
		Assert.Equal(MainScene.SceneStage.Adventure, Pony().CurSceneStage);
		Player.Wait(8);
		Assert.Equal(new[] { "scene: LoadingScene", "scene: P001" }, Lines.FindAll(l => l.StartsWith("scene: ")).ToArray());
	}
}
