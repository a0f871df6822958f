// The pony-select carousel, gem unlocks, the store and the scene's buttons.
using UnityEngine;
using Xunit;

public class SelectSceneTests : GameTest
{
	const string Pony1001 = "Art/Root/1001/1001";
	const string Pony1002 = "Art/Root/1002/1002";
	const string GemLock1002 = "Art/Root/1002/1002/GemLock/0";
	const string Info = "UI Root/Screen_Bottom/SelectPonyInfo/";

	static float CircleAngle()
	{
		return Mathf.Round(GameObject.Find("Art/Root").transform.localEulerAngles.y) % 360;
	}

	static string Show(string path)
	{
		return Player.Command("show " + path);
	}

	// Touches, then lets the turns, fades and popups of 0.3 s end.
	static void Tap(string path)
	{
		Player.Tap(path);
		Player.Wait(0.3f);
	}

	static void Drag(string path, float dx)
	{
		Player.Drag(path, dx, 0);
		Player.Wait(0.3f);
	}

	static void LoadSelect()
	{
		Player.LoadScene("Select");
		Player.Wait(0.5f);
	}

	[Fact]
	public void DragTurnsTheCarouselSlotBySlotClampedAndSnappedAndTheInfoFollows()
	{
		LoadSelect();
		Assert.Equal(0, CircleAngle());
		Assert.Contains("alpha 1", Show(Info + "Opened"));
		// 480 pixels to the left turn the circle one slot (AngleInterval 72, Resources/Scenes/Select.json): pony 1002, locked.
		Drag(Pony1001, -480);
		Assert.Equal(72, CircleAngle());
		Assert.Contains("alpha 1", Show(Info + "Locked"));
		Assert.Contains("alpha 0", Show(Info + "Opened"));
		// A third of a slot rounds back; half a slot and more rounds up to the next slot on release.
		Drag(Pony1002, -160);
		Assert.Equal(72, CircleAngle());
		Drag(Pony1002, -300);
		Assert.Equal(144, CircleAngle());
		// Far past the last pony the angle stops 0.2 slot past ComingSoon (tag 4, key -1), then snaps to it.
		Drag(Pony1002, -4800);
		Assert.Equal(288, CircleAngle());
		Assert.Contains("alpha 1", Show(Info + "ComingSoon"));
		Assert.Contains("alpha 0", Show(Info + "LevelNum"));
		// Far before the first pony it stops at slot 0.
		Drag(Pony1001, 9600);
		Assert.Equal(0, CircleAngle());
		Assert.Contains("alpha 1", Show(Info + "Opened"));
		Assert.Contains("text \"Lv.1\"", Show(Info + "LevelNum"));
		// A tap on the ComingSoon slot turns it to the front; a second tap does nothing.
		Tap("Art/Root/ComingSoon");
		Assert.Equal(288, CircleAngle());
		Assert.Contains("alpha 1", Show(Info + "ComingSoon"));
		Tap("Art/Root/ComingSoon");
		Assert.Equal(288, CircleAngle());
		Assert.DoesNotContain(Lines, l => l.StartsWith("scene: Loading"));
	}

	[Fact]
	public void TappingTheFrontUnlockedPonyChoosesItAndEntersTheIsland()
	{
		PlayerPrefs.SetInt("[select_pony_key]", 1002);
		LoadSelect();
		// The carousel starts at the saved pony; tapping another one only turns it to the front.
		Assert.Equal(72, CircleAngle());
		Tap(Pony1001);
		Assert.Equal(0, CircleAngle());
		Assert.Equal(1002, PlayerPrefs.GetInt("[select_pony_key]"));
		Lines.Clear();
		Tap(Pony1001);
		Assert.Equal(1001, PlayerPrefs.GetInt("[select_pony_key]"));
		Assert.True(GameObject.Find(Pony1001).animation.IsPlaying("choose_ok"));
		Assert.Contains("ads: more games button hidden", Lines);
		Assert.DoesNotContain(Lines, l => l.StartsWith("scene: "));
		Player.Wait(1);
		Assert.Equal(new[] { "scene: LoadingScene", "scene: Main" }, Lines.FindAll(l => l.StartsWith("scene: ")).ToArray());
	}

	[Fact]
	public void TappingALockedPonyOpensTheMiniStoreWhichAnswersUnpaid()
	{
		LoadSelect();
		Drag(Pony1001, -480);
		Tap(Pony1002);
		Assert.NotNull(Object.FindObjectOfType<Store>());
		Tap("UI Root/MiniStore/Pony/Buy");
		Assert.Contains("billing: purchase lb20160302ppprpgetpony unpaid", Lines);
		Assert.False(Common.IsPonyPurchased());
		Assert.Contains(" active", Show(GemLock1002));
		Assert.Equal(1001, PlayerPrefs.GetInt("[select_pony_key]", 1001));
		Tap("UI Root/MiniStore/Close");
		Assert.Null(Object.FindObjectOfType<Store>());
	}

	[Fact]
	public void APaidPurchaseIsRecordedAndUnlocksThePonies()
	{
		// Only a test can make billing pay.
		Billing.TestPays = true;
		int purchased = 0;
		Store.OnStorePurchasedCallback += () => purchased++;
		LoadSelect();
		Drag(Pony1001, -480);
		Tap(Pony1002);
		Tap("UI Root/MiniStore/Pony/Buy");
		Assert.Equal(1, purchased);
		Assert.True(Common.IsPonyPurchased());
		Assert.False(Common.IsInAppPurchased());
		Assert.Equal(250, GameManager.Instance.LastGemRewardsCount);
		// The page hears of it: the gem locks go and the panel shows the pony opened.
		Assert.Contains(" inactive", Show(GemLock1002));
		Assert.Contains("alpha 1", Show(Info + "Opened"));
		Player.Restart();
		Assert.True(Common.IsPonyPurchased());
		Assert.False(Common.IsDressPurchased());
	}

	[Fact]
	public void GemLockWithTooFewGemsSaysSo()
	{
		GameManager.Instance.SetGemCount(698);
		LoadSelect();
		Drag(Pony1001, -480);
		Tap(GemLock1002);
		Assert.Contains(StringsTemplate.Tem("1023").text, Show("UI Root/MessageBox/Text"));
		Assert.Contains(" active", Show("UI Root/MessageBox/OK"));
		Assert.Contains(" inactive", Show("UI Root/MessageBox/Yes"));
		Assert.Equal(1, PopupBoxBase.PopupCount);
		Tap("UI Root/MessageBox/OK");
		Assert.Equal(0, PopupBoxBase.PopupCount);
		Assert.Equal(698, GameManager.Instance.QueryGemCount());
		Assert.False(Common.IsPonyGemPurchased("1002"));
	}

	[Fact]
	public void GemLockWithEnoughGemsUnlocksThePonyForGood()
	{
		GameManager.Instance.SetGemCount(700);
		LoadSelect();
		Drag(Pony1001, -480);
		Tap(GemLock1002);
		Assert.Contains(StringsTemplate.Tem("1022").text, Show("UI Root/MessageBox/Text"));
		Assert.Contains("text \"699\"", Show("UI Root/MessageBox/Price"));
		Tap("UI Root/MessageBox/Yes");
		Assert.Equal(1, GameManager.Instance.QueryGemCount());
		Assert.Contains(" inactive", Show(GemLock1002));
		Player.Wait(5);
		Assert.Contains("text \"1\"", Show("UI Root/Screen_TopRight/GemBox/GemCount"));

		Player.Restart();
		LoadSelect();
		Assert.Contains(" inactive", Show(GemLock1002));
		Drag(Pony1001, -480);
		Tap(Pony1002);
		Player.Wait(1);
		Assert.Equal(1002, PlayerPrefs.GetInt("[select_pony_key]"));
		Assert.Contains("scene: Main", Lines);
	}

	[Fact]
	public void SoundParentsInfoStoreAndOfferwallButtons()
	{
		LoadSelect();
		Assert.Contains("ads: more games button YOUR_APP_ID market://search?q=examplestudio&c=apps", Lines);
		Assert.Contains("sprite but_mic_o", Show("UI Root/Sound"));
		Tap("UI Root/Sound");
		Assert.True(WJSound2D.Mute);
		Assert.Contains("sprite but_mic_c", Show("UI Root/Sound"));
		Tap("UI Root/Sound");
		Assert.False(WJSound2D.Mute);

		Tap("UI Root/ForParents");
		Assert.Contains("ads: for parents YOUR_APP_ID http://studio.example/for_parents.html", Lines);
		Tap("UI Root/Info");
		Assert.NotNull(Object.FindObjectOfType<InfoDialog>());
		Tap("UI Root/InfoDialog/Close");
		Assert.Null(Object.FindObjectOfType<InfoDialog>());
		Tap("UI Root/Store");
		Assert.NotNull(Object.FindObjectOfType<Store>());

		// The offerwall pays only when a test says so.
		Offerwall.TestReward(12);
		Assert.Equal(12, GameManager.Instance.QueryGemCount());
		Player.Wait(3);
		Assert.Contains("text \"12\"", Show("UI Root/Screen_TopRight/GemBox/GemCount"));
	}
}
