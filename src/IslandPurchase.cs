/*
 * A buy, use or selected panel for an island. Setting PurchaseState calls Dirty, and Refresh hides
 * all three widgets and then shows the one for the current state, filling in the price from
 * StoreKey when the island is unpurchased. Button clicks are forwarded to OnClickBuyCallback or
 * OnClickUseCallback when subscribed.
 */
using UnityEngine;

public class IslandPurchase : DirtyObject
{	
	public enum IslandPurchaseState
	{
		UnPurchased,
		Purchased,
		Selected
	}

	protected IslandPurchaseState mPurchaseState;
	public IslandPurchaseState PurchaseState
	{
		get{return mPurchaseState;}
		set{ mPurchaseState = value; Dirty();}
	}

	public string StoreKey{ get; set;}

	protected UILabel mPriceLab;
	protected UIButton mBuyBtn;
	protected UIButton mUseBtn;
	protected UISprite mUsedSpr;


	#region object method

	public event ED_Void OnClickBuyCallback;
	public event ED_Void OnClickUseCallback;

	public static IslandPurchase Create()
	{
		GameObject prefab = WJUtils.InstantiatePrefab(
			"UI/Game/Prefabs/Main/IslandPurchased", GameObject.Find("UI Root/Screen_Bottom"));
		IslandPurchase island = prefab.AddComponent<IslandPurchase>();
		return island;
	}


	private void Awake()
	{
		// Defaults to empty so Refresh skips the price lookup until a key is assigned.
		StoreKey = string.Empty;
		
		mPriceLab = WJUtils.FindComponent<UILabel>(this.gameObject, "Price");
		// Child objects are named after the state they represent: UnPurchased holds the buy
		// button, Purchased the use button and Selected the used marker.
		mBuyBtn = WJUtils.FindComponent<UIButton>(this.gameObject, "UnPurchased");
		mUseBtn = WJUtils.FindComponent<UIButton>(this.gameObject, "Purchased");
		mUsedSpr = WJUtils.FindComponent<UISprite>(this.gameObject, "Selected");

		mUseBtn.onClick.Add(new EventDelegate(this, "OnClickUse"));
		mBuyBtn.onClick.Add(new EventDelegate(this, "OnClickBuy"));
	}	
	#endregion

	#region override Dirty		
	protected override void Refresh()
	{
		base.Refresh();

		mUsedSpr.gameObject.SetActive(false);
		mUseBtn.gameObject.SetActive(false);
		mBuyBtn.gameObject.SetActive(false);
				
		switch (PurchaseState)
		{
		case IslandPurchaseState.UnPurchased:
			// With an empty StoreKey the price label keeps whatever text it already had.
			if (StoreKey != string.Empty)
			{
				mPriceLab.text = Common.GetIapIslandPrice(StoreKey);
			}
			mBuyBtn.gameObject.SetActive(true);
			break;
		case IslandPurchaseState.Selected:
			mUsedSpr.gameObject.SetActive(true);
			break;
		case IslandPurchaseState.Purchased:
			mUseBtn.gameObject.SetActive(true);
			break;
		}
	}
	#endregion
	#region OnClick event
	void OnClickBuy()
	{
		if (OnClickBuyCallback != null)
		{
			OnClickBuyCallback();
		}
	}
	
	void OnClickUse()
	{
		if (OnClickUseCallback != null)
		{
			OnClickUseCallback();
		}
	}
	#endregion
}
