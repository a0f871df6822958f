/*
 * A selection-screen card for one pony key that shows its level and an opened, locked or
 * coming-soon badge. Generate builds the card under the bottom screen anchor and subscribes the
 * caller's click handler. Setting PonyKey marks the card dirty, and DirtyObject then calls
 * Refresh, which fades the badges with HOTween. A touch on the frame counts as a click only when
 * no move happened between touch begin and touch end.
 */
using UnityEngine;
using Holoville.HOTween;

public class SelectPonyInfo : DirtyObject {
    public static SelectPonyInfo Generate(int key, EventClick onClick) {
        SelectPonyInfo info;
        info = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Select/SelectPonyInfo", GameObject.Find("UI Root/Screen_Bottom"), true).AddComponent<SelectPonyInfo>();
        info.OnClick += onClick;
        info.PonyKey = key;
        return info;
    }
    public delegate void EventClick(SelectPonyInfo sender);
    public event EventClick OnClick;

    protected UILabel mLevelNum;
    protected UISprite mFrame;
    protected UISprite mComingSoon;
    protected UISprite mLockedIcon;
    protected UISprite mOpenedIcon;
    /// <summary>
    /// -100 differs from both -1 and real keys, so assigning either of them marks the card dirty.
    /// </summary>
    protected int mPonyKey = -100;
    public int PonyKey {
        get {
            return mPonyKey;
        }
        set {
            if (mPonyKey != value) {
                mPonyKey = value;
                Dirty();
            }
        }
    }
    // Use this for initialization
    void Start () {
        mLevelNum = WJUtils.FindComponent<UILabel>(gameObject, "LevelNum");
        mFrame = WJUtils.FindComponent<UISprite>(gameObject, "Frame");
        mOpenedIcon = WJUtils.FindComponent<UISprite>(gameObject, "Opened"); 
        mLockedIcon = WJUtils.FindComponent<UISprite>(gameObject, "Locked"); 
        mComingSoon = WJUtils.FindComponent<UISprite>(gameObject, "ComingSoon");
        DragObject dragFrame = mFrame.GetComponent<DragObject>();
        dragFrame.OnTouchEnd += OnTouchFrameEnd;
        dragFrame.OnTouchBegin += OnTouchFrameBegin;
        dragFrame.OnMoving += OnFrameMoving;
        // The badges start invisible, and Refresh fades in the one that applies.
        mComingSoon.alpha = 0;
        mLockedIcon.alpha = 0;
        mOpenedIcon.alpha = 0;
    }
    protected override void Refresh() {
        base.Refresh();

        // -1 stands for an empty slot: the level is hidden and only the coming-soon badge is
        // shown.
        if (PonyKey != -1) {
            PonyTemplate pt = PonyTemplate.Tem(PonyKey);
            Hide(mComingSoon);
            mLevelNum.text = "Lv." + Singleton<GameManager>.Instance.QueryPonyLevel(PonyKey).ToString();
            mLevelNum.alpha = 1;
            if (pt.IsLocked && !Common.IsPonyPurchased()) {
                if (!Common.IsPonyGemPurchased(PonyKey.ToString())) {
                    Hide(mOpenedIcon);
                    Show(mLockedIcon);
                } else {
                    Show(mOpenedIcon);
                    Hide(mLockedIcon);
                }
            } else {
                Show(mOpenedIcon);
                Hide(mLockedIcon);
            }
        } else {
            mLevelNum.alpha = 0;
            Show(mComingSoon);
            Hide(mOpenedIcon);
            Hide(mLockedIcon);
        }
    }
    protected void Hide(UIWidget spr)  {
        // Killing the widget's tweens first stops a fade still running in the other direction from
        // overriding this one.
        HOTween.Kill(spr);
        HOTween.To(spr, 0.3f, "alpha", 0);
    }
    protected void Show(UIWidget spr)  {
        HOTween.Kill(spr);
        HOTween.To(spr, 0.3f, "alpha", 1);
    }
    protected bool mIsMoved = false;
    protected bool OnTouchFrameBegin(DragObject sender) {
        mIsMoved = false;
        return false;
    }
    protected bool OnTouchFrameEnd(DragObject sender) {
        // mIsMoved is reset when a touch begins and set by any move, so a drag ends without firing
        // OnClick.
        if (!mIsMoved) {
            if (OnClick != null) {
                OnClick(this);
            }
        }
        return false;
    }
    protected bool OnFrameMoving(DragObject sender, Vector2 delta) {
        mIsMoved = true;
        return false;
    }
}
