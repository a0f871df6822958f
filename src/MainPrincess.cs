/*
 * Spawns a speech bubble above this object that grows and fades in after a delay, stays for a set
 * time, then shrinks away, and repeats this cycle. ShowTips and HideTips each cancel both pending
 * timers before scheduling the other, which keeps the cycle going. A touch pauses the hide timer.
 * Releasing without dragging raises OnClickTip and hides the bubble. Any other release restarts
 * the display time.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core.Surrogates;

public class MainPrincess : MonoBehaviour
{
    public event ED_Void OnClickTip;

    protected DragObject mTips;
   
    private static float sTipDelayShowTime = 5.0f;
    private static float sTipDurationTime = 15.0f;
    /// <summary>
    /// Cleared on touch begin and set by any move, so at release it tells a tap from a drag.
    /// </summary>
    protected bool mIsMoved;

    private void Start()
    {
        GameObject kTips = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_Talk", gameObject, true);
        kTips.AddComponent<BoxCollider>().isTrigger = true;
        kTips.AddComponent<BillBoard>();
        kTips.transform.localPosition = new Vector3(0.0f, 1.7f, 0.0f);
        mTips = kTips.AddComponent<DragObject>();
        mTips.CanDragMove = false;
        mTips.TouchEffectRotationBy = Vector3.zero;
        mTips.TouchEffectPositionBy = Vector3.zero;
        mTips.OnTouchBegin += new DragObject.EventTouchBegin(OnTouchTipsBegin);
        mTips.OnMoving += new DragObject.EventMoving(OnTipsMoving);
        mTips.OnTouchEnd += new DragObject.EventTouchEnd(OnTouchTipsEnd);
        // The bubble starts inactive, at zero scale and fully transparent, so the first ShowTips
        // animates it from nothing.
        mTips.gameObject.SetActive(false);
        mTips.transform.localScale = Vector3.zero;
        mTips.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        Invoke("ShowTips", sTipDelayShowTime);
    }

    protected bool OnTouchTipsBegin(DragObject sender)
    {
        // Keeps the bubble visible while it is being held.
        CancelInvoke("HideTips");
        mIsMoved = false;
        return false;
    }

    protected bool OnTipsMoving(DragObject sender, Vector2 delta)
    {
        mIsMoved = true;
        return false;
    }

    protected bool OnTouchTipsEnd(DragObject sender)
    {
        if(!mIsMoved && OnClickTip != null)
        {
            OnClickTip();
            sender.RemoveEventFocus();
            HideTips();
            return true;
        }
        // After a drag, or with no OnClickTip listener, the bubble gets its full display time
        // again, counted from release.
        Invoke("HideTips", sTipDurationTime);
        return false;
    }

    public void ShowTips()
    {
        mTips.gameObject.SetActive(true);
        // Kills the running hide tweens, so their OnComplete cannot deactivate the bubble after it
        // is shown.
        DOTween.Kill(mTips);
        DOTween.To(() => (Vector3Wrapper)mTips.transform.localScale, scale => { mTips.transform.localScale = scale; }, Vector3.one * 2.0f, 0.6f)
            .SetEase(Ease.OutBack).SetId(mTips);
        DOTween.To(() => (ColorWrapper)mTips.renderer.material.color, color => { mTips.renderer.material.color = color; }, Color.white, 0.3f)
            .SetEase(Ease.Linear).SetId(mTips);
        mTips.collider.enabled = true;
        CancelInvoke("ShowTips");
        CancelInvoke("HideTips");
        Invoke("HideTips", sTipDurationTime);
    }

    public void HideTips()
    {
        // The bubble cannot be touched while it shrinks away.
        mTips.collider.enabled = false;
        DOTween.Kill(mTips);
        DOTween.To(() => (Vector3Wrapper)mTips.transform.localScale, scale => { mTips.transform.localScale = scale; }, Vector3.zero, 0.6f)
            .SetEase(Ease.InBack).SetId(mTips);
        DOTween.To(() => (ColorWrapper)mTips.renderer.material.color, color => { mTips.renderer.material.color = color; }, new Color(1.0f, 1.0f, 1.0f, 0.0f), 0.6f)
            .SetEase(Ease.Linear).OnComplete(() => { mTips.gameObject.SetActive(false); }).SetId(mTips);
        CancelInvoke("ShowTips");
        CancelInvoke("HideTips");
        Invoke("ShowTips", sTipDelayShowTime);
    }
}
