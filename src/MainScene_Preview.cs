using UnityEngine;
using TORVILOR;

/// <summary>
/// Friend view, entered by the Friend button: each press of it shows the next preset island on the
/// map with its owner's name; the stage offers to buy it, or to use a bought one as the player's
/// own island. Leaving reloads the player's island.
/// </summary>
public class MainScene_Preview : MainSceneStage
{
    protected IslandPurchase mIslandPurchase;
    protected UILabel mOwnerLab;
    protected BuildUnitsScriptObject mBuildUnits;

    public override void Init()
    {
        mIslandPurchase = IslandPurchase.Create();
        mIslandPurchase.OnClickBuyCallback += OnClickBuy;
        mIslandPurchase.OnClickUseCallback += OnClickUse;
        mOwnerLab = WJUtils.FindComponent<UILabel>(mIslandPurchase.gameObject, "Owner");
        mIslandPurchase.gameObject.SetActive(false);
        // Unsubscribed in OnDestroy, as the store's event is static.
        Store.OnStorePurchasedCallback += RefreshPurchaseState;
    }

    private void OnDestroy()
    {
        Store.OnStorePurchasedCallback -= RefreshPurchaseState;
    }

    public override void OnStageEnter(Stage stage)
    {
        Main.PData.ViewSwitchButton.OnClickFriend += ShowNextIsland;
        ShowNextIsland();
    }

    protected void ShowNextIsland()
    {
        mBuildUnits = BuildUnitsScriptObject.GetNextBuildUnits();
        // With no preset island the player's own stays on the map.
        if (mBuildUnits == null)
        {
            return;
        }
        Main.PData.BuildMap.ClearUnits();
        Main.PData.BuildMap.LoadBuildingUnits(mBuildUnits.BuildUnits);
        mOwnerLab.text = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language == SystemLanguage.Chinese ? mBuildUnits.Owner : mBuildUnits.OwnerEn;
        mIslandPurchase.StoreKey = mBuildUnits.StoreKey;
        mIslandPurchase.gameObject.SetActive(true);
        RefreshPurchaseState();
    }

    public override void OnStageExit(Stage stage)
    {
        Main.PData.ViewSwitchButton.OnClickFriend -= ShowNextIsland;
        mIslandPurchase.gameObject.SetActive(false);
        Main.PData.BuildMap.ClearUnits();
        Main.PData.BuildMap.LoadBuildingUnits(GetPlayerBuildUnits());
    }

    protected string GetPlayerBuildUnits()
    {
        return (string)Singleton<UserData>.Instance.GetValue("[BuildingUnits]", string.Empty);
    }

    /// <summary>
    /// Selected when it is the player's island, Purchased when bought, else UnPurchased.
    /// </summary>
    protected void RefreshPurchaseState()
    {
        if (mBuildUnits == null)
        {
            return;
        }
        if (GetPlayerBuildUnits() == mBuildUnits.BuildUnits)
        {
            mIslandPurchase.PurchaseState = IslandPurchase.IslandPurchaseState.Selected;
        }
        else if (Store.IsPurchased(mBuildUnits.StoreKey))
        {
            mIslandPurchase.PurchaseState = IslandPurchase.IslandPurchaseState.Purchased;
        }
        else
        {
            mIslandPurchase.PurchaseState = IslandPurchase.IslandPurchaseState.UnPurchased;
        }
    }

    protected void OnClickBuy()
    {
        Store.Popup("MiniStore", mBuildUnits.StoreKey);
    }

    protected void OnClickUse()
    {
        MessageBox.Popup(StringsTemplate.Tem("1021").text, (int)MessageBox.MessageBoxStyle.YesNo, (MessageBox.MessageBoxResult result) =>
        {
            if (result == MessageBox.MessageBoxResult.Yes)
            {
                Singleton<UserData>.Instance.SetValue("[BuildingUnits]", mBuildUnits.BuildUnits);
                RefreshPurchaseState();
            }
        }, "UI/Game/Prefabs/MessageBox");
    }
}
