// The island preview (Main's Preview stage): the preset islands paged, bought and used.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PreviewTests : GameTest
{
	/// <summary>
	/// Each tap pages to the next preset island.
	/// </summary>
	const string Friend = "UI Root/Screen_BottomRight/StageViewSwitch/Friend";
	const string Island = "UI Root/Screen_Bottom/IslandPurchased/";
	const string Own = "5,5,0,1001;";
	/// <summary>
	/// The first preset island, in the same "x,y,rotation,id;" form as the saved string.
	/// </summary>
	const string Anna = "0,0,0,1023;6,0,0,1024;0,6,0,1017;5,6,1,1015;8,8,0,1001;";

	static string Units()
	{
		string s = string.Empty;
		// Each unit ends with ";", so the result compares directly with Own or Anna, and an empty
		// map gives "".
		GameObject.Find("Art/BuildingMap").GetComponent<BuildingMap>().QueryBuildUnits().ForEach(u => s += u.GetArchivesStr() + ";");
		return s;
	}

	static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	static bool Shown(string path)
	{
		// activeInHierarchy is also false when a parent is inactive.
		return GameObject.Find(path).activeInHierarchy;
	}

	// Main with the player's island, without the day's login panel.
	static void LoadMain()
	{
		// The player's own island is written again on every load, so an earlier test's purchase
		// cannot carry over.
		UserData.Instance.SetValue("[BuildingUnits]", Own);
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		Player.LoadScene("Main");
		Player.Wait(1);
	}

	[Fact]
	public void FriendShowsTheNextPresetIslandInTurnAndGobackTheOwn()
	{
		LoadMain();
		Player.Tap(Friend);
		Assert.Equal(Anna, Units());
		Assert.Equal("Anna", Text(Island + "Owner"));
		// A tap on the pony plays its tap animation, then the idle again.
		Player.Tap("Art/PonyRoot/1001");
		Player.Wait(1.5f);
		Assert.True(UnityEngine.Object.FindObjectOfType<MainPony>().IsPlaying("idle"));
		Player.Tap(Friend);
		Assert.Equal("2,2,0,1025;6,6,0,1022;0,8,0,1021;7,1,0,1002;3,7,0,1019;", Units());
		Assert.Equal("Bella", Text(Island + "Owner"));
		// After the last one the first comes again.
		Player.Tap(Friend);
		Assert.Equal("Anna", Text(Island + "Owner"));
		Player.Tap("UI Root/Screen_TopLeft/MainGameMenu/Goback");
		Assert.Equal(Own, Units());
		// Goback restores the player's own units and hides the island bar.
		Assert.False(Shown(Island.TrimEnd('/')));
		Assert.Equal(MainScene.SceneStage.Standard, UnityEngine.Object.FindObjectOfType<MainPony>().CurSceneStage);
	}

	[Fact]
	public void WithNoPresetIslandThePlayersOwnStays()
	{
		// The data files beside a build of the test's own, less the preset islands; the shared build is left as it is.
		string from = Path.Combine(AppContext.BaseDirectory, "Resources");
		foreach (string f in Directory.GetFiles(from, "*.json", SearchOption.AllDirectories))
		{
			if (Path.GetFileName(f).StartsWith("BuildUnitsAsset_")) continue;
			string to = Path.Combine(DataDir, "Resources", Path.GetRelativePath(from, f));
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(f, to);
		}
		// The base directory is pointed at the copy for this test only; the finally block clears
		// it again.
		AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", DataDir);
		try
		{
			LoadMain();
			Player.Tap(Friend);
			Player.Tap(Friend);
			// Even with nothing to page, Friend still enters the Preview stage.
			Assert.Equal(MainScene.SceneStage.Preview, UnityEngine.Object.FindObjectOfType<MainPony>().CurSceneStage);
			Assert.Equal(Own, Units());
			Assert.False(Shown(Island.TrimEnd('/')));
		}
		finally
		{
			AppContext.SetData("APP_CONTEXT_BASE_DIRECTORY", null);
		}
	}

	[Fact]
	public void BuyAnswersUnpaidABoughtIslandIsUsedAfterTheQuestionAndKept()
	{
		LoadMain();
		Player.Tap(Friend);
		Player.Tap(Island + "UnPurchased");
		Player.Tap("UI Root/MiniStore/Island01/Buy");
		// An unpaid purchase is only logged, and the island stays unbought.
		Assert.Contains("billing: purchase " + StoreTemplate.Tem("Island01").IapId + " unpaid", Lines);
		Assert.True(Shown(Island + "UnPurchased"));
		Assert.False(Shown(Island + "Purchased"));
		// The test's purchase.
		Billing.TestPays = true;
		Player.Tap("UI Root/MiniStore/Island01/Buy");
		Player.Tap("UI Root/MiniStore/Close");
		Assert.True(Shown(Island + "Purchased"));
		Player.Tap(Island + "Purchased");
		// String 1021 is the question asked before an island is used.
		Assert.Equal(StringsTemplate.Tem("1021").text, Text("UI Root/MessageBox/Text"));
		Player.Tap("UI Root/MessageBox/Yes");
		Assert.True(Shown(Island + "Selected"));
		// The units are saved only after Yes.
		Assert.Equal(Anna, Pref("[BuildingUnits]"));
		Player.Tap("UI Root/Screen_TopLeft/MainGameMenu/Goback");
		Assert.Equal(Anna, Units());
		// Loading again after a restart shows that the bought island was kept.
		Player.Restart();
		Player.LoadScene("Main");
		Assert.Equal(Anna, Units());
	}
}
