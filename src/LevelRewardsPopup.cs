/*
 * Builds a popup that shows one pony's experience progress and the reward tied to each of its
 * levels. Popup instantiates the prefab under the UI root, attaches this component, assigns
 * PonyKey and then calls Show. SuperStart runs Init, which reads PonyKey. Init pulls level,
 * experience and max-level state from GameManager and level rows from PonyLevelTemplate. It lays
 * out one reward item per rewarding row inside the GiftBox scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelRewardsPopup : PopupBoxBase {

    public int PonyKey;

    protected UIButton mCloseBtn;

    protected UISprite mPonyIcon;

    protected UILabel mExpLabel;

    protected UISprite mExpSlider;

    protected UISprite mMaxLevel;

    protected UISprite mNextLevel;

    protected UIScrollView mGiftBox;

    /// <summary>
    /// Returns the component so a caller can keep a handle on the open popup.
    /// </summary>
    public static LevelRewardsPopup Popup(int ponyKey) {
        GameObject panelPrefab = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/LevelRewardsPopup" ,
                                               GameObject.Find("UI Root") , true);
        LevelRewardsPopup ret = panelPrefab.AddComponent<LevelRewardsPopup>();
        ret.PonyKey = ponyKey;
        ret.Show(null , PopupBoxBase.PopupMode.ScaleOutback);

        return ret;
    }

    protected override void SuperStart() {
        base.SuperStart();
        Init();
    }

    protected void Init() {
        mGiftBox = WJUtils.FindComponent<UIScrollView>(this.gameObject , "GiftBox");
        mCloseBtn = WJUtils.FindComponent<UIButton>(this.gameObject , "Close");
        mPonyIcon = WJUtils.FindComponent<UISprite>(this.gameObject , "PonyIcon");
        mExpLabel = WJUtils.FindComponent<UILabel>(this.gameObject , "ExpDes");
        mExpSlider = WJUtils.FindComponent<UISprite>(this.gameObject , "Value");
        mMaxLevel = WJUtils.FindComponent<UISprite>(this.gameObject , "MaxLevel");
        mNextLevel = WJUtils.FindComponent<UISprite>(this.gameObject , "NextLevel");

        // The close button reaches OnClickClose by method name through the EventDelegate, so
        // renaming that method breaks closing.
        mCloseBtn.onClick.Add(new EventDelegate(this , "OnClickClose"));

        mPonyIcon.spriteName = PonyTemplate.Tem(PonyKey.ToString()).Icon;
        // At max level the MaxLevel marker replaces the NextLevel marker and the experience text;
        // the text is still computed below but stays hidden.
        bool isMaxLevel = GameManager.Instance.IsPonyMaxLevel(PonyKey);
        mMaxLevel.gameObject.SetActive(isMaxLevel);
        mNextLevel.gameObject.SetActive(!isMaxLevel);
        mExpLabel.gameObject.SetActive(!isMaxLevel);
        mExpSlider.fillAmount = GameManager.Instance.CalcCurrentLevelSchedule(PonyKey);
        PonyLevelTemplate currentLevelTemplate = PonyLevelTemplate.Tem(PonyKey.ToString() , GameManager.Instance.QueryPonyLevel(PonyKey).ToString());
        // Shows progress within the current level. For example, with 150 total exp and a level row
        // of MinExp 100 and MaxExp 300, the label reads "50/200".
        mExpLabel.text = (GameManager.Instance.QueryPonyExp(PonyKey) - currentLevelTemplate.MinExp).ToString() + "/" + (currentLevelTemplate.MaxExp - currentLevelTemplate.MinExp).ToString();

        List<PonyLevelTemplate> levelList = PonyLevelTemplate.Lis(PonyKey.ToString());
        Vector3 basePosition = new Vector3(-100.0f , -112 , 0);
        float itemOffset = 168.0f;
        int curLevel = GameManager.Instance.QueryPonyLevel(PonyKey);
        for(int i = 0; i < levelList.Count; i++) {
            GameObject itemGo = null;
            // Takes the level number from the part after the first colon of the row key, so a key
            // like "3:5" gives 5. A key without a colon or with a non-numeric part throws here.
            int level = int.Parse(levelList[i].key.Split(':')[1]);
            // A row yields at most one item, in the priority building, then dress, then coins; a
            // row with no reward is skipped by the continue.
            if(levelList[i].BuildRewards != 0) {
                // The last argument marks the reward as reached when the pony's current level is
                // at least this row's level.
                itemGo = LevelRewardsItem.Generate(mGiftBox.gameObject , levelList[i].BuildRewards , LevelRewardsItem.ItemType.Building , level , curLevel >= level).gameObject;
            }else if(levelList[i].DressRewards != 0) {
                itemGo = LevelRewardsItem.Generate(mGiftBox.gameObject , levelList[i].DressRewards , LevelRewardsItem.ItemType.Dress , level , curLevel >= level).gameObject;
            }else if(levelList[i].CoinRewards != 0) {
                itemGo = LevelRewardsGem.Generate(mGiftBox.gameObject , levelList[i].CoinRewards , level , curLevel >= level).gameObject;
            }else continue;
            // X is based on the row index i, not on the number of items placed, so skipped rows
            // leave gaps. For i = 2 the item lands at x = -100 + 168 * 2 = 236.
            itemGo.transform.localPosition = basePosition + Vector3.right * itemOffset * (float)i;
        }

        WJNGUITools.ScrollViewAutoScroll(mGiftBox , 3 , 0.3f);
    }

    private void OnClickClose() {
        Hide(null , true);
    }

}
