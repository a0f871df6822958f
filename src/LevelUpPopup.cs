/*
 * Plays a level-up celebration for a pony and hands the level's reward back through one of three
 * callbacks. Popup stores the pony, the level and the callbacks, then shows the panel. SuperStart
 * finds the parts, hides the gift panels and starts the pony animation. OnShowedOver grows the box
 * and enables tapping after 0.8 seconds. The first tap opens the box and schedules OnPopupGift at
 * 0.6 seconds and OnAutoDestroy at 3 seconds. OnPopupGift records which reward the level row
 * holds, and OnAutoDestroy reports it and hides the popup.
 */
using UnityEngine;
using Holoville.HOTween;

public class LevelUpPopup : PopupBoxBase {

    public int PonyKey;

    public int Level;

    public ED_Void_I OnGemGet;

    public ED_Void_I OnGetBuildGif;

    public ED_Void_I OnGetDressGif;

    protected UILabel mLevelNum;

    protected Entity mBox;

    protected UIWidget mDressGiftRoot;

    protected UISprite mDressIcon;

    protected UISprite mBuildingIcon;

    protected UIWidget mGemGiftRoot;

    protected UILabel mGemNumLab;

    protected DragObject TouchBoard;

    protected Pony mPony;

    protected ParticleSystem mItemEffect;

    protected ParticleSystem mStarEffect;

    /// <summary>
    /// Set only when OnPopupGift shows a coin reward; OnAutoDestroy checks it before the gift ids.
    /// </summary>
    protected int mGemRewardsCount;

    /// <summary>
    /// A value of -1 means no building gift; OnAutoDestroy reports only ids above zero.
    /// </summary>
    protected int mBuildingGiftId = -1;

    protected int mDressGiftId = -1;

    public static void Popup(int pony , int level , ED_Void_I onGemGet , ED_Void_I onGetBuildingGif , ED_Void_I onGetDressGif) {
        GameObject panelPrefab = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/LevelUpPopup" ,
                                                GameObject.Find("UI Root") , true);
        LevelUpPopup ret = panelPrefab.AddComponent<LevelUpPopup>();
        ret.PonyKey = pony;
        ret.Level = level;
        ret.OnGemGet = onGemGet;
        ret.OnGetBuildGif = onGetBuildingGif;
        ret.OnGetDressGif = onGetDressGif;
        ret.Show(null , PopupBoxBase.PopupMode.ScaleOutback);
    }

    protected override void SuperStart() {
        base.SuperStart();
        mBox = WJUtils.FindGameObjectByNameInAllChildren(gameObject , "Box").AddComponent<Entity>();
        mLevelNum = WJUtils.FindComponent<UILabel>(gameObject , "LevelNum");
        mDressGiftRoot = WJUtils.FindComponent<UIWidget>(gameObject , "Gift_dress");
        mGemGiftRoot = WJUtils.FindComponent<UIWidget>(gameObject , "Gift_coin");
        mDressIcon = WJUtils.FindComponent<UISprite>(gameObject , "IconPos");
        mBuildingIcon = WJUtils.FindComponent<UISprite>(gameObject , "IconPos_Building");
        mGemNumLab = WJUtils.FindComponent<UILabel>(gameObject , "CoinNum");
        mStarEffect = WJUtils.FindGameObjectByNameInAllChildren(gameObject , "Star_04").particleSystem;

        mBox.PlayAnimation("Idle" , WrapMode.Loop , 0f , 0.9f);
        // The box stays invisible at zero scale until OnShowedOver tweens it up.
        mBox.transform.localScale = Vector3.zero;
        mLevelNum.text = "Lv." + Level.ToString();
        // Both gift panels stay transparent until PopupGift fades one of them in.
        mGemGiftRoot.alpha = 0;
        mDressGiftRoot.alpha = 0;
        
        mPony = Pony.Replace(WJUtils.FindGameObjectByNameInAllChildren(gameObject , "PonyPos"));
        // OnPonyAniCompleted unsubscribes itself, so only the first completion switches the pony
        // from levelUp to idle.
        mPony.OnAnimationCompleted += OnPonyAniCompleted;
        mPony.PlayAnimation("levelUp" , WrapMode.Loop , 0.3f , 0.9f);
    }

    protected override void OnShowedOver() {
        base.OnShowedOver();

        // The box scales to 350 over 0.45 seconds after a 0.4 second delay, with an overshooting
        // ease.
        HOTween.To(mBox.transform , 0.45f , "localScale" , Vector3.one * 350f , false , EaseType.EaseOutBack , 0.4f);
        TouchBoard = WJUtils.FindComponent<DragObject>(gameObject , "TouchBoard");
        // Tapping is wired only after 0.8 seconds, so taps during the opening animation do
        // nothing.
        Invoke("OnOpenTouchEvent" , 0.8f);

        Common.PlaySoundEffect("Main:009");
        Common.PlaySoundEffect("Main:010");
    }

    /// <summary>
    /// Starts the panel at half size, fades alpha to 1 in 0.15 seconds, scales it to full in 0.3
    /// seconds and slides it to (0, 40, -5) in 0.5 seconds.
    /// </summary>
    protected void PopupGift(UIWidget giftRoot) {
        giftRoot.transform.localScale = Vector3.one * 0.5f;
        HOTween.To(giftRoot , 0.15f , "alpha" , 1 , false , EaseType.Linear , 0);
        HOTween.To(giftRoot.transform , 0.3f , "localScale" , Vector3.one , false , EaseType.EaseOutBack , 0);
        HOTween.To(giftRoot.transform , 0.5f , "localPosition" , new Vector3(0 , 40 , -5) , false , EaseType.EaseOutBack , 0);
    }

    protected void OnOpenTouchEvent() {
        TouchBoard.OnTouchBegin += OnTouchAnyWhereBegin;
    }

    protected bool OnTouchAnyWhereBegin(DragObject sender) {
        // Removing the handler on the first tap makes the box open only once.
        sender.OnTouchBegin -= OnTouchAnyWhereBegin;
        sender.RemoveEventFocus();
        mBox.PlayAnimation("Open" , 0.3f , 0.9f);
        // The gift appears 0.6 seconds after the tap and the popup closes at 3 seconds, so the
        // gift is visible for about 2.4 seconds.
        Invoke("OnAutoDestroy" , 3);
        Invoke("OnPopupGift" , 0.6f);
        return true;
    }

    protected void OnPopupGift() {
        Common.PlaySoundEffect("Main:011");
        PonyLevelTemplate tem = PonyLevelTemplate.Tem(PonyKey.ToString() , Level.ToString());
        if(tem.BuildRewards != 0) {
            BuildingTemplate build = BuildingTemplate.Tem(tem.BuildRewards);
            mBuildingIcon.spriteName = build.Icon;
            // Building and dress rewards share the dress gift panel; the icon that does not apply
            // is hidden by setting its alpha to 0.
            mDressIcon.alpha = 0;
            PopupGift(mDressGiftRoot);
            mBuildingGiftId = tem.BuildRewards;
        }else if(tem.DressRewards != 0) {
            DressupTemplate dress = DressupTemplate.Tem(tem.DressRewards);
            mDressIcon.spriteName = dress.Icon;
            mBuildingIcon.alpha = 0;
            PopupGift(mDressGiftRoot);
            mDressGiftId = tem.DressRewards;
        }else if(tem.CoinRewards != 0) {
            mGemRewardsCount = tem.CoinRewards;
            mGemNumLab.text = "+" + tem.CoinRewards.ToString();
            PopupGift(mGemGiftRoot);
        }else {
            // With no reward in the row, every reward field keeps its default, so OnAutoDestroy
            // fires no callback.
            Debug.LogError("小马等级配置表错误");
        }
        mItemEffect = Common.ShowParticles("Gift_open" , mBox.gameObject , -1);
        mItemEffect.transform.localPosition = new Vector3(0 , 0.24f , 0);
    }

    protected void OnAutoDestroy() {
        // mItemEffect is set by OnPopupGift, which is scheduled earlier than this method.
        mItemEffect.Stop(true);
        mStarEffect.Stop(true);
        CancelInvoke("OnAutoDestroy");

        // Only one callback fires, with coins checked first, then building, then dress.
        if(mGemRewardsCount != 0) {
            if(OnGemGet != null)
                OnGemGet(mGemRewardsCount);
        }
        else if(mBuildingGiftId > 0) {
            if(OnGetBuildGif != null)
                OnGetBuildGif(mBuildingGiftId);
        }else if(mDressGiftId > 0) {
            if(OnGetDressGif != null)
                OnGetDressGif(mDressGiftId);
        }

        Hide(null,true);
    }

    protected void OnPonyAniCompleted() {
        mPony.OnAnimationCompleted -= OnPonyAniCompleted;
        mPony.PlayAnimation("idle" , WrapMode.Loop , 0.3f , 0.9f);
    }
}
