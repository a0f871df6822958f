// The building editor of the island (Main's Editor stage): the shop, buying, moving, rotating, placing,
// removing and copying buildings, the free-gems video; the grid rules and the saved archive.
using System;
using UnityEngine;
using Xunit;

public class EditorTests : GameTest
{
	const string Shop = "UI Root/Screen_BottomLeft/BuildingShop/";
	const string Box = "UI Root/BuildOperateBox/";

	// The island with those buildings saved, entered from its Edit button.
	static void EnterEditor(string buildings, int gems)
	{
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		UserData.Instance.SetValue("[BuildingUnits]", buildings);
		GameManager.Instance.SetGemCount(gems);
		Player.LoadScene("Main");
		Player.Wait(1);
		Player.Tap("Screen_BottomLeft/EditButton");
		Player.Wait(1);
	}

	[Fact]
	public void TheShopTabsComeBackInPlaceWhenTheEditorIsLeftAndEnteredAgainAtOnce()
	{
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		Player.LoadScene("Main");
		Player.Wait(1);
		// Left at once and entered again as soon as the Edit button is back, while the tabs of the first entry
		// are still sliding in.
		Player.Tap("Screen_BottomLeft/EditButton");
		Player.Tap("UI Root/Screen_TopLeft/EditGoback");
		GameObject edit = Find("PBase").GetComponent<MainScene>().PData.EditButton;
		while (!edit.activeSelf) Player.Wait(1 / 30f);
		Player.Tap("Screen_BottomLeft/EditButton");
		Player.Wait(2);
		Assert.Equal(MainScene.SceneStage.Editor, UnityEngine.Object.FindObjectOfType<MainPony>().CurSceneStage);
		for (int i = 1; i <= 4; i++)
			Assert.Equal(Vector3.zero, Find(Shop + "Type_" + i).transform.localPosition);
	}

	static BuildingMap Map()
	{
		return Find("Art/BuildingMap").GetComponent<BuildingMap>();
	}

	static BuildingUnit Unit(int key)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<BuildingUnit>(), u => u.Key == key);
	}

	static string Archive()
	{
		return Pref("[BuildingUnits]");
	}

	// The finger goes down on the building and moves to the middle of that cell.
	static void DragTo(string path, int x, int z)
	{
		Camera cam = Camera.main;
		Vector3 d = cam.WorldToScreenPoint(new Vector3(x + 0.5f, 0, z + 0.5f)) - cam.WorldToScreenPoint(Find(path).transform.position);
		Player.Drag(path, d.x, d.y);
		Player.Wait(1);
	}

	static string Message()
	{
		return Find("UI Root/PonyMsgBox/DressDescription").GetComponent<UILabel>().text;
	}

	[Fact]
	public void AShopTabListsItsStatesAndABuildingDraggedOutIsBoughtPlacedAndThereAfterARestart()
	{
		GameManager.Instance.SetPonyExp(1002, 25);
		EnterEditor("", 20);
		Assert.Equal(MainScene.SceneStage.Editor, UnityEngine.Object.FindObjectOfType<MainPony>().CurSceneStage);
		// Tab 3: 1018 is new once pony 1002 is at level 2, 1019 waits for pony 1003's level 2.
		Player.Tap(Shop + "Type_3/UnSelected");
		Player.Wait(1);
		BuildingShopItem[] items = UnityEngine.Object.FindObjectsOfType<BuildingShopItem>();
		Assert.Equal(BuildingShopItem.BuildingItemState.Normal, Array.Find(items, i => i.Key == 1014).State);
		Assert.Equal(BuildingShopItem.BuildingItemState.New, Array.Find(items, i => i.Key == 1018).State);
		Assert.Equal(BuildingShopItem.BuildingItemState.LevelLimit, Array.Find(items, i => i.Key == 1019).State);
		Assert.Contains("text \"Lv.2\"", Player.Command("show " + Shop + "Pages/Page_3/BuildingItemTemplate(Clone)#6/LevelLab"));
		// 1002 (6 gems) dragged out of tab 1 follows the finger onto the grid; Place saves it.
		Player.Tap(Shop + "Type_1/UnSelected");
		Player.Drag(Shop + "Pages/Page_1/BuildingItemTemplate(Clone)#2/BuildingIcon", 350, 0);
		Assert.Equal("14", Pref("[-GEM_COUNT-]"));
		Player.Wait(1);
		Player.Tap(Box + "Place");
		BuildingUnit.BuildingPos pos = Unit(1002).GetPos();
		Assert.InRange(pos.X, 0, 9);
		Assert.Equal(pos.X + "," + pos.Z + ",0,1002;", Archive());
		Player.Tap("UI Root/Screen_TopLeft/EditGoback");
		Player.Wait(2);
		Assert.Equal(MainScene.SceneStage.Standard, UnityEngine.Object.FindObjectOfType<MainPony>().CurSceneStage);
		Player.Restart();
		Player.LoadScene("Main");
		Assert.Equal(pos, Unit(1002).GetPos());
	}

	[Fact]
	public void TooFewGemsOrALevelLimitShowsItsMessageAndBuysNothing()
	{
		EnterEditor("", 5);
		Player.Tap(Shop + "Type_1/UnSelected");
		Player.Drag(Shop + "Pages/Page_1/BuildingItemTemplate(Clone)#2/BuildingIcon", 350, 0);
		Assert.Equal(StringsTemplate.Tem("1003").text, Message());
		Assert.Contains("sound: princessVoice_045", Lines);
		Assert.Null(UnityEngine.Object.FindObjectOfType<BuildingUnit>());
		UnityEngine.Object.DestroyImmediate(Find("UI Root/PonyMsgBox"));
		GameManager.Instance.SetGemCount(100);
		Player.Tap(Shop + "Type_3/UnSelected");
		Player.Drag(Shop + "Pages/Page_3/BuildingItemTemplate(Clone)#6/BuildingIcon", 350, 0);
		Assert.Equal(string.Format(StringsTemplate.Tem("1002").text, 2), Message());
		Assert.Equal("100", Pref("[-GEM_COUNT-]"));
	}

	[Fact]
	public void APickedUpBuildingMovesCellByCellTurnsAndIsPlaced()
	{
		EnterEditor("2,2,0,1002;5,5,0,1015;", 0);
		Player.Tap("Art/BuildingMap/Build_11");
		Assert.Equal(BuildingUnit.CurState.PickUp, Unit(1015).State);
		// Its cell follows the finger.
		DragTo("Art/BuildingMap/Build_11", 7, 4);
		Assert.Equal(new BuildingUnit.BuildingPos(7, 4), Unit(1015).GetPos());
		Player.Tap(Box + "Rotate");
		Player.Tap(Box + "Place");
		Assert.Equal("2,2,0,1002;7,4,1,1015;", Archive());
		// A quarter turn covers (7,4) and (7,5).
		Assert.Equal(1, Map().GetGridObstacleNum(7, 5));
		Assert.Equal(0, Map().GetGridObstacleNum(8, 4));
	}

	[Fact]
	public void OnAnInvalidCellABuildingGoesBackAndRemovedItRefundsItsRecyclePrice()
	{
		EnterEditor("2,2,0,1002;5,5,0,1015;", 0);
		Player.Tap("Art/BuildingMap/Build_11");
		DragTo("Art/BuildingMap/Build_11", 2, 2);
		Player.Tap(Box + "Rotate");
		// Over 1002 it can't be placed: a tap on the ground puts it back where and as it was.
		Assert.Contains("collider disabled", Player.Tap(Box + "Place"));
		Player.Tap("Art/BuildingMap/GridsShower");
		Assert.Equal(new BuildingUnit.BuildingPos(5, 5), Unit(1015).GetPos());
		Assert.Equal(0, Unit(1015).RotateValue);
		Assert.Equal(BuildingUnit.CurState.Placed, Unit(1015).State);
		Player.Wait(1);
		Player.Tap("Art/BuildingMap/Build_11");
		Player.Wait(1);
		Player.Tap(Box + "Remove");
		Assert.Equal("10", Pref("[-GEM_COUNT-]"));
		Assert.Equal("2,2,0,1002;", Archive());
		Player.Wait(1.5f);
		Assert.Null(Unit(1015));
	}

	[Fact]
	public void ACopyGoesToTheFreeNeighbourCellChosenForItsPrice()
	{
		EnterEditor("2,3,0,1001;3,3,0,1002;", 14);
		Player.Tap("Art/BuildingMap/Build_21");
		Player.Wait(1);
		Player.Tap(Box + "Copy");
		// The left neighbour holds 1001: no arrow that way.
		Assert.False(Find("UI Root/CopyArrows/Left").activeSelf);
		Player.Tap("UI Root/CopyArrows/Right");
		Player.Tap("UI Root/CopyArrows/Up");
		Assert.Equal("2", Pref("[-GEM_COUNT-]"));
		Player.Tap("Art/BuildingMap/GridsShower");
		Assert.Equal("2,3,0,1001;3,3,0,1002;4,3,0,1002;4,4,0,1002;", Archive());
	}

	[Fact]
	public void AVideoMadeReadyGivesSixGemsThroughTheFreeGemsButton()
	{
		EnterEditor("", 10);
		Player.Wait(2);
		Assert.Contains("collider disabled", Player.Tap("UI Root/Screen_TopRight/GetFree/Button"));
		RewardedVideo.TestReady = true;
		Player.Wait(2);
		Player.Tap("UI Root/Screen_TopRight/GetFree/Button");
		Assert.Contains("video: GEM_GET_FREE played, rewarded", Lines);
		Player.Wait(4);
		Assert.Equal("16", Pref("[-GEM_COUNT-]"));
		Assert.False(WJUtils.IsGetFreeUnlocked("GEM_GET_FREE"));
	}

	[Fact]
	public void TheGridCountsEachFootprintAsTurnedAndOffersANeighbourOnlyWhereItIsFree()
	{
		// 1017's tiles (0,1) and (2,1) of its 3x3 turn to (1,2) and (1,0); 1015 (2x1) turned thrice covers (7,4), (7,5).
		EnterEditor("4,4,1,1017;7,4,3,1015;", 0);
		BuildingMap map = Map();
		Assert.Equal(1, map.GetGridObstacleNum(5, 6));
		Assert.Equal(1, map.GetGridObstacleNum(5, 4));
		Assert.Equal(0, map.GetGridObstacleNum(4, 5));
		Assert.Equal(1, map.GetGridObstacleNum(7, 5));
		Assert.Equal(0, map.GetGridObstacleNum(8, 4));
		BuildingUnit unit = Unit(1015);
		Assert.False(map.CanPlaceBuildUnit(unit, new BuildingUnit.BuildingPos(5, 5)));
		Assert.True(map.CanPlaceBuildUnit(unit, new BuildingUnit.BuildingPos(4, 5)));
		Assert.False(map.CanPlaceBuildUnit(unit, new BuildingUnit.BuildingPos(9, 9)));
		// A copy's neighbour is the footprint's longer side away, and must be free as a square of that side.
		BuildingUnit.BuildingPos pos = new BuildingUnit.BuildingPos(7, 4);
		Assert.Equal(new BuildingUnit.BuildingPos(7, 6), map.CalcTheMapPosOfAroundUnit("1015", pos, BuildingMap.UnitDirection.Up));
		Assert.True(map.CanPlaceBuildUnitInWhere("1015", pos, BuildingMap.UnitDirection.Up));
		Assert.False(map.CanPlaceBuildUnitInWhere("1015", pos, BuildingMap.UnitDirection.Left));
		Assert.False(map.CanPlaceBuildUnitInWhere("1015", pos, BuildingMap.UnitDirection.Right));
	}
}
