// The P004 dress-up: slot tabs and dress states, wearing and taking off, the locked dress's mini
// store, the colour wheel, the photo, OK, and the outfit on the pony in the other scenes.
using UnityEngine;
using Xunit;

public class P004Tests : GameTest
{
	const string Chest = "UI Root/Screen_BottomRight/DressChest/";
	const string Menu = "UI Root/Screen_TopLeft/MiniGameGoback/";
	const string Wheel = Chest + "ColoredTapeWidget";

	static string Item(string slot, int n)
	{
		return Chest + "Pages/" + slot + "/DressChestItem#" + n;
	}

	static string Show(string path)
	{
		return Player.Command("show " + path);
	}

	// Lets the dress interval (0.3 s) and the badges' fades end.
	static void Tap(string path)
	{
		Player.Tap(path);
		Player.Wait(0.4f);
	}

	static int HueIndex()
	{
		return PlayerPrefs.GetInt("[Pony1001_Dress1001_HUE_INDEX]", -1);
	}

	// P003 done opens P004; the chest slides in after 0.6 s and opens its slot.
	static void LoadP004()
	{
		GameManager.Instance.CompleteGame(PageNumber.P003);
		Player.LoadScene("P004");
		Player.Wait(1.5f);
	}

	[Fact]
	public void TheGameBoxOpensP004WithTheSelectedPony()
	{
		PlayerPrefs.SetInt("[select_pony_key]", 1002);
		PlayerPrefs.SetString("[LastLoginTimes]", (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond).ToString());
		GameManager.Instance.CompleteGame(PageNumber.P003);
		Player.LoadScene("Main");
		Player.Wait(5.5f);
		Player.Tap(Object.FindObjectOfType<MainPrincess>().name + "/PR_Talk");
		Player.Tap("Screen_Top/GameEnterBox/Root/P004");
		Player.Wait(1.5f);
		Assert.Equal("P004", Application.loadedLevelName);
		P004Pony pony = Object.FindObjectOfType<P004Pony>();
		Assert.Equal(1002, pony.Key);
	}

	[Fact]
	public void ASlotTabListsItsDressesWithTheirStates()
	{
		// Pony 1001 at level 13 meets dress 1006's condition (1001:13), not 1012's (1002:13).
		GameManager.Instance.SetPonyExp(1001, PonyLevelTemplate.Tem("1001", "13").MinExp);
		LoadP004();
		// 1001 free: Normal; 1009 locked: Locked; 1006: New (a gate just passed); 1012: LevelLimit.
		foreach (string badge in new[] { "New", "Lock", "GetFree", "Selected", "Level" })
			Assert.Contains("alpha 0", Show(Item("Clothes", 1) + "/" + badge));
		Assert.Contains("alpha 1", Show(Item("Clothes", 3) + "/Lock"));
		Assert.Contains("alpha 1", Show(Item("Clothes", 9) + "/New"));
		Assert.Contains("alpha 1", Show(Item("Clothes", 10) + "/Level"));
		Assert.Contains("text \"Lv.13\"", Show(Item("Clothes", 10) + "/LevelLab"));
		// A level-limited dress says so.
		Tap(Item("Clothes", 10));
		Assert.NotNull(Object.FindObjectOfType<PonyMsgBox>());
		Assert.Equal(-1, PlayerPrefs.GetInt("[Pony1001_DressClothes]"));
		// Another tab shows its own page.
		Tap(Chest + "Types/Hat/UnSelected");
		Assert.Contains("Hat active", Show(Chest + "Pages/Hat"));
		Assert.Contains("Clothes inactive", Show(Chest + "Pages/Clothes"));
		Assert.Contains("Selected active", Show(Chest + "Types/Hat/Selected"));
		Assert.Contains("Selected inactive", Show(Chest + "Types/Clothes/Selected"));
		Assert.Contains("alpha 1", Show(Item("Hat", 3) + "/Lock"));
	}

	[Fact]
	public void TappingADressWearsAndSavesItAndTappingAgainTakesItOff()
	{
		LoadP004();
		P004Pony pony = Object.FindObjectOfType<P004Pony>();
		Tap(Item("Clothes", 2));
		Assert.Equal(1002, PlayerPrefs.GetInt("[Pony1001_DressClothes]"));
		Assert.True(pony.transform.Find("CH_Clothes_02").gameObject.activeSelf);
		Assert.Contains("alpha 1", Show(Item("Clothes", 2) + "/Selected"));
		Assert.Contains("sound: P004_002", Lines);
		// The first change turns Goback into OK.
		Assert.Contains("sprite but_ok", Show(Menu + "Goback"));
		Tap(Item("Clothes", 2));
		Assert.Equal(-1, PlayerPrefs.GetInt("[Pony1001_DressClothes]"));
		Assert.False(pony.transform.Find("CH_Clothes_02").gameObject.activeSelf);
		Assert.Contains("alpha 0", Show(Item("Clothes", 2) + "/Selected"));
	}

	[Fact]
	public void WithAHatOnTheWingsStillFollowTheBodyAnimation()
	{
		LoadP004();
		P004Pony pony = Object.FindObjectOfType<P004Pony>();
		Tap(Chest + "Types/Hat/UnSelected");
		Tap(Item("Hat", 1));
		Player.Tap("Art/1001");
		string body = null;
		foreach (AnimationState s in pony.animation) if (s.enabled) body = s.name;
		Entity wings = WJUtils.FindGameObjectByNameInAllChildren(pony.gameObject, "CH_Wing_04").GetComponent<Entity>();
		Assert.True(wings.IsPlaying(WingsAniMappingTemplate.Dic()[body].WingsAnimation));
	}

	[Fact]
	public void ALockedDressOpensTheMiniStoreWhichAnswersUnpaid()
	{
		LoadP004();
		Tap(Item("Clothes", 3));
		Tap("UI Root/MiniStore/Dress/Buy");
		Assert.Contains("billing: purchase lb20160302ppprpgetcostumes unpaid", Lines);
		Assert.False(Common.IsDressPurchased());
		Player.Wait(1);
		Assert.Contains("alpha 1", Show(Item("Clothes", 3) + "/Lock"));
		Assert.Equal(-1, PlayerPrefs.GetInt("[Pony1001_DressClothes]"));
	}

	[Fact]
	public void DressStatesFollowTheVideoThePurchaseAndTheTapInterval()
	{
		// Only a test can make a video ready or billing pay.
		RewardedVideo.TestReady = true;
		Billing.TestPays = true;
		LoadP004();
		// With a video ready, 1009 (free by video) asks for it and 1010 stays locked.
		Assert.Contains("alpha 1", Show(Item("Clothes", 3) + "/GetFree"));
		Assert.Contains("alpha 1", Show(Item("Clothes", 4) + "/Lock"));
		Tap(Item("Clothes", 3));
		Assert.Contains("video: Dress_GetFree_1009 played, rewarded", Lines);
		Assert.Contains("sound: Common_005", Lines);
		Assert.Contains("alpha 1", Show(Item("Clothes", 3) + "/New"));
		// The dress purchase opens every lock; a dress still new shows so until worn.
		Tap(Item("Clothes", 4));
		Tap("UI Root/MiniStore/Dress/Buy");
		Assert.True(Common.IsDressPurchased());
		Assert.Contains("alpha 1", Show(Item("Clothes", 4) + "/New"));
		Tap(Item("Clothes", 4));
		Assert.Equal(1010, PlayerPrefs.GetInt("[Pony1001_DressClothes]"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsNewDress_1010"));
		// A second tap within the 0.3 s interval is not taken.
		Player.Tap(Item("Clothes", 1));
		Player.Tap(Item("Clothes", 2));
		Assert.Equal(1001, PlayerPrefs.GetInt("[Pony1001_DressClothes]"));
	}

	[Fact]
	public void TheWheelAngleGivesTheHueIndex()
	{
		LoadP004();
		// Clothes can be coloured: wearing them shows the wheel, at hue 0.
		Tap(Item("Clothes", 1));
		Player.Wait(1);
		Transform wheel = GameObject.Find(Chest + "ColoredTape").transform;
		Assert.Equal(0, HueIndex());
		// A vertical drag turns it a third of a degree a pixel; the index is ((z + 22) % 360) / 45, and on
		// release the wheel settles on its sector: 20 degrees stays 0, 24 is 1, 45 - 25 = 20 ...
		Player.Drag(Wheel, 0, -60);
		Assert.Equal(0, HueIndex());
		Player.Drag(Wheel, 0, -72);
		Assert.Equal(1, HueIndex());
		Player.Wait(0.5f);
		Assert.Equal(45, Mathf.Round(wheel.localEulerAngles.z));
		// ... and 45 - 70 = -25, i.e. 335, wraps to 7.
		Player.Drag(Wheel, 0, 210);
		Assert.Equal(7, HueIndex());
		Player.Wait(0.5f);
		Assert.Equal(315, Mathf.Round(wheel.localEulerAngles.z));
	}

	[Fact]
	public void PhotoShowsTheSnapshotAndItsCloseButtonClosesIt()
	{
		LoadP004();
		Player.Tap(Menu + "Photo");
		Player.Wait(1);
		Assert.Contains("SnapshotBg active", Show(Menu + "Snapshot/SnapshotBg"));
		Assert.Equal(Screen.width, GameObject.Find(Menu + "Snapshot/SnapshotBg/SnapshotTexture").GetComponent<UITexture>().mainTexture.width);
		Assert.Contains("Goback active", Show(Menu + "Goback"));
		Tap(Menu + "Snapshot/SnapshotBg/ButtonClose");
		Assert.Contains("SnapshotBg inactive", Show(Menu + "Snapshot/SnapshotBg"));
	}

	[Fact]
	public void OkCompletesP004AndTheOutfitShowsInMainAndSelect()
	{
		LoadP004();
		Tap(Item("Clothes", 2));
		Tap(Menu + "Goback");
		Player.Wait(1);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.True(GameManager.Instance.IsGameCompleted(PageNumber.P004));
		Assert.True(GameManager.Instance.IsGameOpened(PageNumber.P005));
		Assert.True(Object.FindObjectOfType<MainPony>().transform.Find("CH_Clothes_02").gameObject.activeSelf);
		Player.Restart();
		Player.LoadScene("Select");
		Assert.True(GameObject.Find("Art/Root/1001/1001/CH_Clothes_02").activeSelf);
		Assert.False(GameObject.Find("Art/Root/1001/1001/CH_Clothes_01").activeSelf);
	}
}
