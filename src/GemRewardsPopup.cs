/*
 * Shows a popup with a gift box and a gem amount, waits for one touch to open the box, animates
 * the reward in, and calls the completion callback two seconds after the box opens. Popup
 * instantiates the prefab under "UI Root", attaches the component, and sets the callback and
 * GemNum. SuperStart finds the child objects by name and starts the reward hidden and small. The
 * touch handler is hooked only once the show animation is over.
 */
using UnityEngine;
using Holoville.HOTween;

public class GemRewardsPopup : PopupBoxBase
{
    public event ED_Void OnCompleted;

    protected DragObject mTouchBoard;
    protected UILabel mGemNumLab;
    protected UIWidget mRewardsItem;

    protected Entity mBox;

    protected GameObject mEffectRoot;

    public int GemNum = 0;

    public static void Popup(int gemNum, ED_Void callback)
    {
        GameObject go = WJUtils.InstantiatePrefab("UI/Game/Prefabs/GemRewardsPopup", GameObject.Find("UI Root"), true);
        GemRewardsPopup popup = go.AddComponent<GemRewardsPopup>();
        popup.Show(null, PopupBoxBase.PopupMode.ScaleOutback);
        popup.OnCompleted = callback;

        popup.GemNum = gemNum;
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        
        mEffectRoot = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "EffectRoot");
        mBox = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Box").AddComponent<Entity>();
        mTouchBoard = WJUtils.FindComponent<DragObject>(gameObject, "TouchBoard");
        mGemNumLab = WJUtils.FindComponent<UILabel>(gameObject, "CoinNum");
        mRewardsItem = WJUtils.FindComponent<UIWidget>(gameObject, "Gift_coin");

        mRewardsItem.alpha = 0;
        mRewardsItem.transform.localScale = Vector3.one * 0.3f;
        mRewardsItem.transform.localPosition = new Vector3(0f, -80f, -300f);

        mGemNumLab.text = "+" + GemNum;

        mBox.PlayAnimation("Idle", WrapMode.Loop, 0f, 0.9f);
    }

    protected override void OnShowedOver()
    {
        base.OnShowedOver();
        mTouchBoard.OnTouchBegin += OnTouchMe;
        Common.PlaySoundEffect("Main:010");
    }

    protected bool OnTouchMe(DragObject sender)
    {
        // Unsubscribing here lets the box open only once, however often it is touched.
        sender.OnTouchBegin -= OnTouchMe;
        sender.RemoveEventFocus();
        mBox.PlayAnimation("Open", 0.15f, 0.9f);
        // The particles and reward tweens start 0.3 s later, after the open animation has begun.
        Invoke("OnOpenBox", 0.3f);
        return false;
    }

    protected void OnOpenBox()
    {
        Common.PlaySoundEffect("Main:011");
        Common.ShowParticles("Gift_open", mEffectRoot);

        HOTween.Kill(mRewardsItem);
        HOTween.To(mRewardsItem, 0.3f, "alpha", 1);
        HOTween.To(mRewardsItem.transform, 0.3f, "localScale", Vector3.one);
        HOTween.To(mRewardsItem.transform, 0.6f, "localPosition", new Vector3(0f, 60f, -300f),false,EaseType.EaseOutBack,0);

        // OnCompleted is raised 2 s after the box opens; a null callback is allowed.
        Invoke("OnComplete", 2f);
    }

    protected void OnComplete()
    {
        if (OnCompleted != null)
            OnCompleted();
    }
}
