/*
 * Builds the building shop panel: one scroll page per category tab, filled at start with an item
 * for every building template whose Type matches that tab's Tag, then slid on and off screen by
 * position tweens. Awake must run InitTypeBtn before InitBuildingItem, because the item pass loops
 * over mTypeBtns and keys mShopItemMap by each tab's Tag. RefreshItems sets each item on the
 * current page to LevelLimit, Locked, New or Normal from pony levels, the dress purchase and
 * new-unit flags. A drag from an item is checked against the gem count and then passed out through
 * OnDragOut; locked or level-limited items show the store or a message instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Holoville.HOTween;

public class BuildingShop : MonoBehaviour
{
    /// <summary>
    /// Filled in the order Type_4, Type_3, Type_2, Type_1, so index 0 is Type_4 and gets the
    /// shortest delay in Show.
    /// </summary>
    protected List<CheckBox> mTypeBtns;
    protected GameObject mItemTemplate;
    /// <summary>
    /// Keyed by tab Tag; Add throws if two tabs share a Tag.
    /// </summary>
    protected Dictionary<int, List<BuildingShopItem>> mShopItemMap = new Dictionary<int, List<BuildingShopItem>>();
    protected bool mIsOpened;
    /// <summary>
    /// Stays -1 until a tab is clicked, and RefreshItems returns at once for -1.
    /// </summary>
    protected int mCurrentPage = -1;

    /// <summary>
    /// X offset when closed: 200 units left of the open position at 0.
    /// </summary>
    private const float c_closed_offset_x = 200;
    /// <summary>
    /// X offset when hidden, further left than closed; Awake starts the panel here.
    /// </summary>
    private const float c_hide_offset_x = 350;

    public static BuildingShop Generate()
    {
        return WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/BuildingShop", GameObject.Find("UI Root/Screen_BottomLeft"), true).AddComponent<BuildingShop>();
    }
    void Awake()
    {
        InitBuildingItemTemplate();
        InitTypeBtn();
        InitBuildingItem();

        this.transform.localPosition = Vector3.left * c_hide_offset_x;
    }

    /// <summary>
    /// The template is activated so that its clones start active; InitBuildingItem deactivates it
    /// once all items are cloned.
    /// </summary>
    protected void InitBuildingItemTemplate()
    {
        mItemTemplate = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "BuildingItemTemplate");
        if (!mItemTemplate.activeSelf)
        {
            mItemTemplate.SetActive(true);
        }
    }
    protected void InitBuildingItem()
    {
        Dictionary<string, BuildingTemplate> itemDic;
        CheckBox btn_cache;
        List<BuildingShopItem> shopitems;
        BuildingTemplate template;
        GameObject itemgo;
        int j;
        BuildingShopItem item;
        UIScrollView scrollview;

        itemDic = BuildingTemplate.Dic();
        for (int i = 0; i < mTypeBtns.Count; ++i)
        {
            btn_cache = mTypeBtns[i];
            shopitems = new List<BuildingShopItem>();
            j = 0;

            // Items are stacked down the page 120 units apart at x 12, so the third match (j = 2)
            // sits at y = -240.
            foreach (var k in itemDic)
            {
                template = k.Value;
                if (template.Type == btn_cache.Tag)
                {
                    itemgo = GameObject.Instantiate(mItemTemplate) as GameObject;
                    item = itemgo.AddComponent<BuildingShopItem>();
                    WJUtils.AddChild(btn_cache.TargetPage, itemgo, true);
                    {
                        // Setting Key loads the item's Template, which RefreshItems and the drag
                        // handlers read.
                        item.Key = int.Parse(template.key);
                        item.transform.localPosition = new Vector3(12, -j * 120, 0);
                        item.OnDragOut += OnDragItemOut;
                        item.OnClick += OnClickItem;
                    }
                    shopitems.Add(item);
                    ++j;
                }
            }

            mShopItemMap.Add(btn_cache.Tag, shopitems);
            scrollview = btn_cache.TargetPage.GetComponent<UIScrollView>();
            // Calls Press(false) on the page's scroll view once it is filled.
            scrollview.Press(false);
        }
        mItemTemplate.SetActive(false);
    }
    protected void InitTypeBtn()
    {
        mTypeBtns = new List<CheckBox>();
        for (int i = 4; i > 0; --i)
        {
            CheckBox btn = WJUtils.FindComponent<CheckBox>(gameObject, "Type_" + i);
            btn.OnClick += OnClickTypeBtn;
            mTypeBtns.Add(btn);
        }
    }

    protected void RefreshItems(int page)
    {
        if (page == -1)
        {
            return;
        }

        List<BuildingShopItem> items;
        BuildingShopItem item;
        int need_level;
        string[] ls;
        bool dress_purchased;

        // Throws if page is not a Tag of some tab.
        items = mShopItemMap[page];
        dress_purchased = Common.IsDressPurchased();
        for (int i = 0; i < items.Count; ++i)
        {
            item = items[i];
            // Condition holds a pony key and a level, split at ':'. If that pony is level 3 and
            // the level given is 5, the item becomes LevelLimit, and the key is kept for the head
            // icon.
            if (item.Template.Condition != string.Empty)
            {
                int key;
                ls = item.Template.Condition.Split(':');
                key = int.Parse(ls[0]);
                need_level = int.Parse(ls[1]);
                if (Singleton<GameManager>.Instance.QueryPonyLevel(key) < need_level)
                {
                    item.LevelLimitPonyKey = ls[0];
                    item.State = BuildingShopItem.BuildingItemState.LevelLimit;
                    continue;
                }
            }

            // Checked after the level limit, so a locked item whose pony level is too low still
            // shows LevelLimit.
            if (item.Template.IsLocked && !dress_purchased)
            {
                item.State = BuildingShopItem.BuildingItemState.Locked;
                continue;
            }

            // Only locked or conditioned items can be New; plain items always end as Normal.
            if (item.Template.IsLocked || (item.Template.Condition != string.Empty))
            {
                if (Singleton<GameManager>.Instance.IsNewBuildUnit(item.Key.ToString()))
                {
                    item.State = BuildingShopItem.BuildingItemState.New;
                    continue;
                }
            }
            item.State = BuildingShopItem.BuildingItemState.Normal;
        }
    }
    protected void OnDragItemOut(BuildingShopItem item, int senderID)
    {
        // New and Normal items may be placed if the gem price is no more than the gem count. A New
        // item clears its flag and the page is refreshed before the drag is passed on.
        switch (item.State)
        {
            case BuildingShopItem.BuildingItemState.New:
            case BuildingShopItem.BuildingItemState.Normal:
                {
                    if (item.Template.GemPrice <= Singleton<GameManager>.Instance.QueryGemCount())
                    {
                        if (item.State == BuildingShopItem.BuildingItemState.New)
                        {
                            Singleton<GameManager>.Instance.SetIsNewBuildUnit(item.Key.ToString(), false);
                            RefreshItems(mCurrentPage);
                        }
                        if (OnDragOut != null)
                        {
                            OnDragOut(item, senderID);
                        }
                    }
                    else
                    {
                        PonyMsgBox.Popup(Singleton<GameManager>.Instance.SelectPonyKey, StringsTemplate.Tem("1003").text);
                        Common.PlaySoundEffect("Common:004");
                    }
                }
                break;
            case BuildingShopItem.BuildingItemState.Locked:
                Store.ShowMiniStore(Store.StoreType.Dress);
                break;
            case BuildingShopItem.BuildingItemState.LevelLimit:
                {
                    // Reads the Condition again instead of LevelLimitPonyKey, and puts the level
                    // into string 1002.
                    string[] ls = item.Template.Condition.Split(':');
                    int ponykey = int.Parse(ls[0]);
                    int needlevel = int.Parse(ls[1]);
                    PonyMsgBox.Popup(ponykey, string.Format(StringsTemplate.Tem("1002").text, needlevel));
                    Common.PlaySoundEffect("Common:003");
                }
                break;
        }
    }
    protected void OnClickItem(BuildingShopItem item)
    {
        if (item.State == BuildingShopItem.BuildingItemState.Locked)
        {
            Store.ShowMiniStore(Store.StoreType.Dress);
        }
    }
    protected void OnClickTypeBtn(CheckBox sender)
    {
        Open();

        // The MonoTag marks a tab whose page has already run its auto-scroll, so that scroll plays
        // once per tab.
        if (!sender.IsSelected && sender.GetComponent<MonoTag>() == null)
        {
            UIScrollView scrollview = sender.TargetPage.GetComponent<UIScrollView>();
            sender.TargetPage.SetActive(true);
            WJNGUITools.ScrollViewAutoScroll(scrollview, 5, 0.1f);
            sender.gameObject.AddComponent<MonoTag>();
        }
        if (mCurrentPage != sender.Tag)
        {
            mCurrentPage = sender.Tag;
            RefreshItems(mCurrentPage);
            // Open plays Common:001 only when the panel opens, so the tab sound Common:006 plays
            // only when that sound is not playing.
            if (!Common.IsPlaySoundEffect("Common:001"))
            {
                Common.PlaySoundEffect("Common:006");
            }
        }
    }

    public void Show()
    {
        CheckBox cache;
        Transform trans;
        for (int i = 0; i < mTypeBtns.Count; ++i)
        {
            cache = mTypeBtns[i];
            trans = cache.transform;
            // Completes earlier tweens on the tab first, so a repeated Show() starts from its
            // resting place and does not stack animations.
            Holoville.HOTween.HOTween.Complete(trans);
            // Each tab starts rotated 160 degrees and 80 units left, then turns back and slides 80
            // units right, staggered 0.2 s per tab. Tab index 2 starts turning at 0.7 s and
            // sliding at 1.0 s.
            trans.localRotation = Quaternion.Euler(0, 0, 160);
            trans.localPosition += Vector3.left * 80;
            Holoville.HOTween.HOTween.To(trans, 0.3f, "localRotation", Vector3.zero, false, EaseType.EaseOutBack, i * 0.2f + 0.3f);
            Holoville.HOTween.HOTween.To(trans, 0.25f, "localPosition", Vector3.right * 80, true, EaseType.EaseInSine, i * 0.2f + 0.6f);
        }
        // Show leaves the panel at the closed offset with mIsOpened false, so the next tab click
        // opens it.
        transform.localPosition = Vector3.left * c_closed_offset_x;
        mIsOpened = false;
        RefreshItems(mCurrentPage);
    }
    public void Hide()
    {
        // Only moves the panel; mIsOpened is not changed.
        TweenPosition.Begin(gameObject, 0.2f,  Vector3.left * c_hide_offset_x);
    }
    public void Open()
    {
        // The flag makes Open and Close no-ops when repeated, so each sound and tween runs once
        // per change.
        if (!mIsOpened)
        {
            Common.PlaySoundEffect("Common:001");
            mIsOpened = true;
            TweenPosition.Begin(gameObject, 0.15f,  Vector3.zero);
        }
    }
    public void Close()
    {
        if (mIsOpened)
        {
            Common.PlaySoundEffect("Common:002");
            mIsOpened = false;
            TweenPosition.Begin(gameObject, 0.15f, Vector3.left * c_closed_offset_x);
        }
    }
    public void RefreshCurrentPage()
    {
        RefreshItems(mCurrentPage);
    }

    /// <summary>
    /// Raised with the item and the event id it was given, after the gem check in OnDragItemOut.
    /// </summary>
    public event BuildingShopItem.EventDragOut OnDragOut;
}
