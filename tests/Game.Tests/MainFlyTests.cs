// Fly mode on the island (scene Main): the fly button and its cooldown, the flight's end, gems and dark clouds, the spawn rule.
using System;
using UnityEngine;
using Xunit;

public class MainFlyTests : GameTest
{
	const string Able = "UI Root/Screen_BottomLeft/FlyEnterButton/AbleButton";
	const string Disable = "UI Root/Screen_BottomLeft/FlyEnterButton/DisableButton";
	const string Ground = "Art/BuildingMap/GridsShower";

	static MainPony Pony()
	{
		return UnityEngine.Object.FindObjectOfType<MainPony>();
	}

	// Main without the day's login panel.
	static MainScene LoadMain()
	{
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		UnityEngine.Random.seed = 1;
		Player.LoadScene("Main");
		Player.Wait(1);
		return GameObject.Find("PBase").GetComponent<MainScene>();
	}

	// Waits a tick at a time for a trigger of that kind, then steers the pony onto it with a drag on the ground.
	static void FlyOnto<T>() where T : MainTrigger
	{
		T t = null;
		for (int i = 0; i < 60 && (t = UnityEngine.Object.FindObjectOfType<T>()) == null; i++) Player.Wait(1);
		Vector3 from = Camera.main.WorldToScreenPoint(GameObject.Find(Ground).transform.position);
		Vector3 to = Camera.main.WorldToScreenPoint(t.transform.position);
		Player.Drag(Ground, to.x - from.x, to.y - from.y);
	}

	[Fact]
	public void AFlightEndsAfterItsTicksAndTheButtonRecoversAfterTheCooldown()
	{
		MainScene main = LoadMain();
		main.FlyCD = 120;
		Player.Tap(Able);
		Assert.Equal(MainScene.SceneStage.Fly, Pony().CurSceneStage);
		Assert.Equal(main.PonyFlyHeight, Pony().transform.position.y);
		Assert.False(main.GetGameMenu().activeSelf);
		Assert.False(main.PData.GameBox.gameObject.activeSelf);
		Player.Wait(1);
		Assert.Equal(Vector3.zero, GameObject.Find("UI Root/Screen_Top/FlyCountDown").transform.localPosition);
		// The next flight opens FlyCD later.
		TimeSpan cd = new DateTime(long.Parse(Pref("[FlyOpenTime]"))) - DateTime.Now;
		Assert.InRange(cd.TotalSeconds, 110, 120);
		// 60 ticks of a second count down, the 61st ends the flight; the page switch returns to Standard.
		Player.Wait(60);
		Assert.Equal(MainScene.SceneStage.Fly, Pony().CurSceneStage);
		Assert.Contains("sound: ponyVoice_088", Lines);
		Player.Wait(7);
		Assert.Equal(MainScene.SceneStage.Standard, Pony().CurSceneStage);
		Assert.True(main.GetGameMenu().activeSelf);
		Assert.Contains(" inactive", Player.Command("show " + Able));
		Assert.StartsWith("00:5", GameObject.Find(Disable + "/../CountDown").GetComponent<UILabel>().text);
		Player.Tap(Disable);
		Assert.Equal(StringsTemplate.Tem("1020").text, GameObject.Find("UI Root/PonyMsgBox/DressDescription").GetComponent<UILabel>().text);
		Assert.Equal(MainScene.SceneStage.Standard, Pony().CurSceneStage);
		Player.Wait(120 - 70);
		Assert.Contains(" active", Player.Command("show " + Able));
		Player.Tap(Able);
		Assert.Equal(MainScene.SceneStage.Fly, Pony().CurSceneStage);
	}

	[Fact]
	public void EverythingPurchasedTheCooldownIsFlyCDAfterGetAll()
	{
		PlayerPrefs.SetInt("[store_purchased_GetAll]", 1);
		LoadMain();
		Player.Tap(Able);
		TimeSpan cd = new DateTime(long.Parse(Pref("[FlyOpenTime]"))) - DateTime.Now;
		Assert.InRange(cd.TotalSeconds, 290, 300);
	}

	[Fact]
	public void AGemTouchedAddsThreeGems()
	{
		LoadMain();
		Player.Tap(Able);
		FlyOnto<GemTrigger>();
		Player.Wait(4);
		Assert.Equal("3", Pref("[-GEM_COUNT-]"));
	}

	[Fact]
	public void ADarkCloudSlowsThePonyForASecond()
	{
		LoadMain();
		Player.Tap(Able);
		FlyOnto<DarkCloudTrigger>();
		for (int i = 0; i < 30 && !Lines.Exists(l => l.StartsWith("sound: Flymode_004")); i++) Player.Wait(0.1f);
		Assert.NotNull(GameObject.Find("UI Root/SnowCamera"));
		Player.Wait(1);
		Assert.Equal(1, Pony().Agent.speed);
		Player.Wait(3);
		Assert.Equal(6, Pony().Agent.speed);
	}

	[Fact]
	public void TriggersSpawnOnlyInFreeSlotsAwayFromThePonyUpToMaxFlyObjectCount()
	{
		MainScene main = LoadMain();
		Player.Tap(Able);
		Transform root = GameObject.Find("_TriggerRoot").transform;
		main.MaxFlyObjectCount = 1;
		int most = 0;
		for (int tick = 0; tick < 60; tick++)
		{
			// Later the limit is above the slots far enough from the pony (Far01..04); the two near it stay empty.
			if (tick == 20) main.MaxFlyObjectCount = 10;
			Player.Wait(1);
			int taken = 0;
			for (int i = 0; i < root.childCount; i++)
			{
				Transform slot = root.GetChild(i);
				Assert.InRange(slot.childCount, 0, slot.name.StartsWith("Far") ? 1 : 0);
				taken += slot.childCount;
			}
			if (tick < 20) Assert.InRange(taken, 0, 1);
			most = Math.Max(most, taken);
		}
		Assert.Equal(4, most);
	}
}
