// Components a scene holds, added to an object as the scene would hold them (inspector values set
// before they wake): LockObject's unlock rules, LBPopupMenu's buttons and music toggle, WildPony's outfit.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneComponentTests : GameTest
{
	const string UI = "UI Root/Camera/";

	static bool Active(string path)
	{
		return GameObject.Find(path).activeSelf;
	}

	// Whether an object of that name holds a T (Find would make a blank one up).
	static bool Exists<T>(string name) where T : Component
	{
		return System.Array.Exists(Object.FindObjectsOfType<T>(), c => c.name == name);
	}

	// A lock over an item of the UI, with its lock icon and video button.
	static void AddLock(string name, Store.StoreType type, string getFreeKey = "Item_GetFree")
	{
		GameObject go = NGUITools.AddChild(UICamera.mainCamera.gameObject);
		go.name = name;
		go.SetActive(false);
		LockObject lockObject = go.AddComponent<LockObject>();
		lockObject.LockType = type;
		lockObject.GetFreeKey = getFreeKey;
		lockObject.LockObj = NGUITools.AddChild(go);
		lockObject.LockObj.name = "LockIcon";
		lockObject.GetFreeObj = NGUITools.AddChild(go);
		lockObject.GetFreeObj.name = "VideoIcon";
		go.SetActive(true);
		Player.Wait(0.1f);
	}

	[Fact]
	public void ALockOpensTheStoreOfItsTypeWhichAnswersUnpaid()
	{
		AddLock("Lock", Store.StoreType.Item);
		AddLock("AllLock", Store.StoreType.All);
		Assert.True(Active(UI + "Lock/LockIcon"));
		Assert.False(Active(UI + "Lock/VideoIcon"));
		Player.Tap(UI + "Lock");
		Player.Tap("UI Root/MiniStore/Item/Buy");
		Assert.Contains("billing: purchase lb20160302ppprpgetitems unpaid", Lines);
		// The 2 s recheck keeps it locked.
		Player.Wait(2.5f);
		Assert.True(Active(UI + "Lock/LockIcon"));
		Player.Tap(UI + "AllLock");
		Assert.True(Exists<Store>("MainStore"));
	}

	[Fact]
	public void ASwipeLockOpensOnATapOrASwipeInItsDirectionOnly()
	{
		AddLock("Lock", Store.StoreType.Item);
		LockObject lockObject = GameObject.Find(UI + "Lock").GetComponent<LockObject>();
		lockObject.TMode = LockObject.TriggerMode.TouchUp;
		lockObject.TDirection = LockObject.TriggerDirection.Left;
		Player.Drag(UI + "Lock", 300, 0);
		Player.Drag(UI + "Lock", -50, 0);
		Assert.Empty(Object.FindObjectsOfType<Store>());
		Player.Drag(UI + "Lock", -300, 0);
		Assert.Single(Object.FindObjectsOfType<Store>());
		Player.Tap(UI + "Lock");
		Assert.Equal(2, Object.FindObjectsOfType<Store>().Length);
	}

	[Fact]
	public void APurchaseByTheTestOpensTheLocksOfItsType()
	{
		Billing.TestPays = true;
		AddLock("Lock", Store.StoreType.Dress);
		AddLock("ItemLock", Store.StoreType.Item);
		Player.Tap(UI + "Lock");
		Player.Tap("UI Root/MiniStore/Dress/Buy");
		Assert.False(Exists<LockObject>("Lock"));
		Assert.Contains("sound: Common_005", Lines);
		Assert.True(Active(UI + "ItemLock/LockIcon"));
		// A lock already paid for goes away quietly as the scene starts.
		Lines.Clear();
		AddLock("Lock", Store.StoreType.Dress);
		Assert.False(Exists<LockObject>("Lock"));
		Assert.DoesNotContain("sound: Common_005", Lines);
	}

	[Fact]
	public void AVideoByTheTestOpensTheLocksOfItsKey()
	{
		RewardedVideo.TestReady = true;
		AddLock("Lock", Store.StoreType.Dress);
		AddLock("OtherLock", Store.StoreType.Dress, "Other_GetFree");
		Assert.True(Active(UI + "Lock/VideoIcon"));
		Assert.False(Active(UI + "Lock/LockIcon"));
		Player.Tap(UI + "Lock");
		Assert.Contains("video: Item_GetFree played, rewarded", Lines);
		Assert.False(Exists<LockObject>("Lock"));
		Assert.True(Active(UI + "OtherLock/VideoIcon"));
		Assert.Empty(Object.FindObjectsOfType<Store>());
	}

	[Fact]
	public void ThePopupMenuOpensAndClosesItsButtonsAndItsMusicButtonTogglesMute()
	{
		const string Menu = UI + "PopupMenu/";
		GameObject go = NGUITools.AddChild(UICamera.mainCamera.gameObject);
		go.name = "PopupMenu";
		go.SetActive(false);
		go.AddComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
		LBPopupMenu menu = go.AddComponent<LBPopupMenu>();
		menu.ButtonAtlas = go.AddComponent<UIAtlas>();
		menu.ButtonMain = "Menu";
		menu.ButtonMainOpened = "MenuOpened";
		menu.ButtonHorizontal = new List<string> { "Music", "Parents" };
		menu.ButtonVertical = new List<string> { "Store" };
		menu.ButtonHorizontalOutSide = new List<string> { "Rate", "Share" };
		menu.ButtonVerticalOutSide = new List<string>();
		menu.ButtonMusic = "Music";
		menu.ButtonMusicMute = "MusicMute";
		go.SetActive(true);
		Assert.False(Active(Menu + "Music"));
		Player.Tap(Menu + "Menu");
		Player.Wait(0.3f);
		// Opened towards the screen from the top right corner, a button and a space apart.
		Vector3 origin = GameObject.Find(Menu + "Menu").transform.localPosition;
		float step = GameObject.Find(Menu + "Menu/Menu").GetComponent<UISprite>().width + menu.ButtonSpace;
		Assert.True(menu.IsOpened && Active(Menu + "Music") && Active(Menu + "Menu/MenuOpened"));
		Assert.Equal(origin + new Vector3(-2 * step, 0, 0), GameObject.Find(Menu + "Parents").transform.localPosition);
		Assert.Equal(origin + new Vector3(0, -step, 0), GameObject.Find(Menu + "Store").transform.localPosition);
		Player.Tap(Menu + "Music");
		Assert.True(WJSound2D.Mute);
		Assert.True(Active(Menu + "Music/MusicMute") && !Active(Menu + "Music/Music"));
		// Unmuted elsewhere (Select's sound button), the menu follows.
		WJSound2D.Mute = false;
		Assert.True(Active(Menu + "Music/Music") && !Active(Menu + "Music/MusicMute"));
		Player.Tap(Menu + "Menu");
		Player.Wait(0.3f);
		Assert.False(menu.IsOpened || Active(Menu + "Music") || Active(Menu + "Store"));
		Assert.Equal(origin, GameObject.Find(Menu + "Parents").transform.localPosition);
		Assert.True(Active(Menu + "Menu/Menu"));
		// An outside button removed, the next one takes its slot.
		menu.RemoveButton("Rate");
		Player.Wait(0.3f);
		Assert.Equal(origin + new Vector3(-step, 0, 0), GameObject.Find(Menu + "HorizontalOutSide/Share").transform.localPosition);
	}

	// The item of each slot 1..9 a wild pony shows (its clothes and bound models, its face textures); fails unless
	// exactly one of the slot's items shows.
	static List<string> Outfit(int seed)
	{
		Random.seed = seed;
		WildPony pony = WildPony.Create(1002, GameObject.Find("Art"));
		// The model's art holds its clothes inactive: so are the blank model's before the pony starts.
		foreach (DressupTemplate d in DressupTemplate.Dic().Values)
		{
			if (d.Type == (int)Pony.LocationDressUp.Clothes) WJUtils.FindGameObjectByNameInAllChildren(pony.gameObject, d.ResName).SetActive(false);
		}
		Player.Wait(0.1f);
		HashSet<string> shown = new HashSet<string>();
		foreach (Transform t in pony.GetComponentsInChildren<Transform>())
		{
			shown.Add(t.name);
		}
		foreach (Material m in pony.transform.Find("CH_01").renderer.materials)
		{
			shown.Add(m.mainTexture ? m.mainTexture.name : "");
		}
		List<string> outfit = new List<string>();
		for (int slot = 1; slot < 10; slot++)
		{
			outfit.Add(Assert.Single(DressupTemplate.Dic().Values, d => d.Type == slot && shown.Contains(Path.GetFileName(d.ResName))).key);
		}
		return outfit;
	}

	[Fact]
	public void AWildPonyWearsOneRandomItemOfEachSlotAndSavesNothing()
	{
		Assert.NotEqual(Outfit(3), Outfit(4));
		Assert.Equal("prefs: ", Player.Command("prefs"));
	}
}
