/*
 * Drives one shop entry: it shows the building icon and a badge that matches State, and turns
 * drags on the icon into placement requests. While dragging, the icon's x offset from the touch
 * start decides the step. Past 30 units the icon is moved out of the scroll page into the
 * grandparent's panel so it can follow the finger. Past 130 units the drag ends, the icon snaps
 * back with zero scale, and OnDragOut fires. Releasing the touch without any movement raises
 * OnClick instead.
 */
using UnityEngine;
using System;
using Holoville.HOTween;

public class BuildingShopItem : DirtyObject
{
    public enum BuildingItemState
    {
        New,
        Normal,
        LevelLimit,
        Locked
    }
    public delegate void EventDragOut(BuildingShopItem item, int senderID);
    public delegate void EventClick(BuildingShopItem item);

    public BuildingTemplate Template;

    protected UISprite mBuildingIcon;
    protected UISprite mDragHint;
    protected Transform mBoxsRoot;

    protected UISprite mNewIcon;
    protected UISprite mLockIcon;

    protected UISprite mLevelBox;
    protected UILabel mLevelNum;

    protected UISprite mGemBox;
    protected UILabel mGemNum;

    protected UISprite mHeadIcon;

    protected float mLastTouchX;
    protected bool mIsMoved;

    /// <summary>
    /// Set by the shop when the item becomes LevelLimit; Refresh uses it to pick the head icon.
    /// </summary>
    public string LevelLimitPonyKey = "1001";

    public event EventDragOut OnDragOut;
    public event EventClick OnClick;

    protected BuildingItemState mState = BuildingItemState.Normal;
    /// <summary>
    /// Dirty is called only when the value changes, so setting the same state again does nothing.
    /// </summary>
    public BuildingItemState State
    {
        get {
            return mState; 
        }
        set { 
            if (mState != value)
            {
                mState = value;
                Dirty();
            }
        }
    }

    protected int mKey = -1;
    /// <summary>
    /// Each set reloads Template from the key's string form and calls Dirty, even if the key has
    /// not changed.
    /// </summary>
    public int Key
    {
        get { 
            return mKey;
        }
        set
        {
            mKey = value;
            Template = BuildingTemplate.Tem(mKey.ToString());
            Dirty();
        }
    }

    void Start()
    {
        mBuildingIcon = WJUtils.FindComponent<UISprite>(gameObject, "BuildingIcon");
        mDragHint = WJUtils.FindComponent<UISprite>(gameObject, "DragHint");
        // The item is a child of its scroll page, so this is the page's parent; a dragged icon is
        // moved under it to leave the page.
        mBoxsRoot = transform.parent.parent;

        mNewIcon = WJUtils.FindComponent<UISprite>(gameObject, "New");
        mLockIcon = WJUtils.FindComponent<UISprite>(gameObject, "Lock");

        mLevelBox = WJUtils.FindComponent<UISprite>(gameObject, "Level");
        mLevelNum = WJUtils.FindComponent<UILabel>(gameObject, "LevelLab");

        mGemBox = WJUtils.FindComponent<UISprite>(gameObject, "GemBox");
        mGemNum = WJUtils.FindComponent<UILabel>(gameObject, "GemNum");

        mHeadIcon = WJUtils.FindComponent<UISprite>(gameObject, "HeadIcon");

        mDragHint.alpha = 0;

        DragObject icon = mBuildingIcon.GetComponent<DragObject>();
        icon.OnTouchBegin += OnTouchIconBegin;
        icon.OnMoving += OnIconMoving;
        icon.OnTouchEnd += OnTouchIconEnd;
        icon.OnGoBack += OnIconGoback;
        // Sets the DragObject's TouchIncreaseZorder to 0.
        icon.TouchIncreaseZorder = 0;
    }


    protected override void Refresh()
    {
        base.Refresh();
        // Every badge is hidden first, so a state change leaves only the new state's badge
        // showing.
        mBuildingIcon.spriteName = Template.Icon;
        {
            mNewIcon.alpha = 0;
            mGemBox.alpha = 0;
            mLevelBox.alpha = 0;
            mLockIcon.alpha = 0;
        }
        switch (State)
        {
            case BuildingItemState.Normal:
                mGemBox.alpha = 1;
                mGemNum.text = Template.GemPrice.ToString();
                break;
            case BuildingItemState.New:
                mNewIcon.alpha = 1;
                mGemBox.alpha = 1;
                mGemNum.text = Template.GemPrice.ToString();
                break;
            case BuildingItemState.LevelLimit:
                mLevelBox.alpha = 1;
                // Shows the level part of the Condition, so a condition with level 5 gives "Lv.5".
                mLevelNum.text = "Lv." + Template.Condition.Split(':')[1];
                mHeadIcon.spriteName = PonyTemplate.Tem(LevelLimitPonyKey).Icon;
                break;
            case BuildingItemState.Locked:
                mLockIcon.alpha = 1;
                break;
        }
    }

    protected void ShowHint()
    {
        // Kills the running fade before starting the next one, so quick touches don't leave two
        // alpha tweens fighting.
        Holoville.HOTween.HOTween.Kill(mDragHint);
        Holoville.HOTween.HOTween.To(mDragHint, 0.3f, "alpha", 1);
    }
    protected void HideHint()
    {
        Holoville.HOTween.HOTween.Kill(mDragHint);
        Holoville.HOTween.HOTween.To(mDragHint, 0.3f, "alpha", 0);
    }

    protected bool OnTouchIconBegin(DragObject sender)
    {
        mIsMoved = false;
        // The drag distance is measured from this x, so it measures only horizontal movement since
        // the touch began.
        mLastTouchX = UICamera.currentTouch.pos.x;
        ShowHint();
        return false;
    }
    protected bool OnIconMoving(DragObject sender, Vector2 delta)
    {
        // Converted from pixels to NGUI units before it is compared with the 30 and 130 limits.
        float deltax = WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.x - mLastTouchX);
        mIsMoved = true;
        if (deltax > 130)
        {
            // Spawn building;
            OnTouchIconEnd(sender);
            Holoville.HOTween.HOTween.Kill(sender.transform);
            sender.transform.localPosition = sender.StartPos;
            sender.transform.localScale = Vector3.zero;
            sender.GoBack(false);
            sender.GetComponent<UIDragScrollView>().scrollView.Press(false);
            // The id of the event focus taken from the icon goes out with OnDragOut.
            int id = sender.RemoveEventFocus();

            if (OnDragOut != null)
            {
                OnDragOut(this, id);
            }

            return true;
        }
        else if (!sender.CanDragMove && (deltax > 30))
        {
            sender.CanDragMove = true;
            sender.transform.parent = mBoxsRoot;
            sender.GetComponent<UIDragScrollView>().enabled = false;
            sender.GetComponent<UIDragScrollView>().scrollView.Press(false);
            // Screen touch to world, then into mBoxsRoot's local space, so the icon appears under
            // the finger after the reparent.
            sender.SetRealPos(mBoxsRoot.worldToLocalMatrix.MultiplyPoint(UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos)));
            // The widget must move to the new parent's panel, or it would still draw and clip with
            // the scroll page's panel.
            mBuildingIcon.panel.RemoveWidget(mBuildingIcon);
            mBuildingIcon.panel = mBoxsRoot.GetComponent<UIPanel>();
            mBuildingIcon.panel.AddWidget(mBuildingIcon);
            return true;
        }
        return false;
    }
    protected bool OnTouchIconEnd(DragObject sender)
    {
        HideHint();
        if (!mIsMoved)
        {
            if (OnClick != null)
            {
                OnClick(this);
            }
        }
        else if (sender.CanDragMove)
        {
            // The collider stays off until OnIconGoback turns it back on, which blocks new touches
            // while the icon returns.
            sender.collider.enabled = false;
            sender.transform.parent = transform;
            sender.CanDragMove = false;
            sender.GetComponent<UIDragScrollView>().enabled = true;
            mBuildingIcon.panel.RemoveWidget(mBuildingIcon);
            mBuildingIcon.panel = transform.parent.GetComponent<UIPanel>();
            mBuildingIcon.panel.AddWidget(mBuildingIcon);
        }
        return false;
    }
    protected bool OnIconGoback(DragObject sender)
    {
        sender.collider.enabled = true;
        return false;
    }
}
