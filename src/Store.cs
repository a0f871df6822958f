using UnityEngine;

/// <summary>
/// The in-app store: a popup listing StoreTemplate's products with their prices. Buy asks the
/// billing service; a paid purchase is kept in PlayerPrefs (Common's Is*Purchased read it), its
/// coins are left in GameManager.LastGemRewardsCount and OnStorePurchasedCallback is raised.
/// Closing the store tells the page (PBase.OnNotityStoreClose).
/// </summary>
public class Store : PopupBoxBase
{
	public enum StoreType
	{
		All,
		Pony,
		Dress,
		Game,
		Item
	}

	public static event ED_Void OnStorePurchasedCallback;

	public static void ShowMainStore()
	{
		Popup("MainStore", "GetAll", "Pony", "Dress", "Game", "Item", "NoAds");
	}

	/// <summary>
	/// Offers the one pack of that type, and everything; StoreType.All offers everything alone.
	/// </summary>
	public static void ShowMiniStore(StoreType type)
	{
		if (type == StoreType.All)
		{
			Popup("MiniStore", "GetAll");
		}
		else
		{
			Popup("MiniStore", type.ToString(), "GetAll");
		}
	}

	public static bool IsPurchased(string storeKey)
	{
		return PlayerPrefs.GetInt("[store_purchased_" + storeKey + "]", 0) == 1;
	}

	/// <summary>
	/// Built under "UI Root" and named after the prefab; each product is a child named by its
	/// StoreTemplate key, with "Icon", "Price" and a "Buy" button.
	/// </summary>
	public static void Popup(string name, params string[] storeKeys)
	{
		Store store = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Store/" + name, GameObject.Find("UI Root"), true).AddComponent<Store>();
		store.name = name;
		store.mStoreKeys = storeKeys;
		store.Show(null);
	}

	protected string[] mStoreKeys;

	protected override void SuperStart()
	{
		base.SuperStart();
		foreach (string key in mStoreKeys)
		{
			StoreTemplate tem = StoreTemplate.Tem(key);
			GameObject item = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Store/StoreItem", gameObject, true);
			item.name = key;
			WJUtils.FindComponent<UISprite>(item, "Icon").spriteName = tem.Icon;
			WJUtils.FindComponent<UILabel>(item, "Price").text = Billing.GetPrice(tem.IapId);
			WJUtils.FindComponent<UIButton>(item, "Buy").onClick.Add(new EventDelegate(() => Buy(tem)));
		}
		WJUtils.FindComponent<UIButton>(gameObject, "Close").onClick.Add(new EventDelegate(OnClickClose));
	}

	protected void Buy(StoreTemplate tem)
	{
		Billing.Purchase(tem.IapId, (paid) => {
			if (paid)
			{
				PlayerPrefs.SetInt("[store_purchased_" + tem.key + "]", 1);
				PlayerPrefs.Save();
				Singleton<GameManager>.Instance.LastGemRewardsCount += tem.GetCoin;
				if (OnStorePurchasedCallback != null)
				{
					OnStorePurchasedCallback();
				}
			}
		});
	}

	protected void OnClickClose()
	{
		Hide(null, true);
		PBase page = Singleton<GameManager>.Instance.Pbase;
		if (page)
		{
			page.gameObject.SendMessage("OnNotityStoreClose", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
