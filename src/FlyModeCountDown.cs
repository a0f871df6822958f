/*
 * Shows a drop-down countdown bar for fly mode: Show slides it down, Schedule tweens its fill,
 * Flash pulses its alpha and Hide resets it all.
 */
using UnityEngine;
using DG.Tweening;

public class FlyModeCountDown : MonoBehaviour
{
    public static FlyModeCountDown Create()
    {
        return WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/FlyCountDown", GameObject.Find("UI Root/Screen_Top"), true).AddComponent<FlyModeCountDown>();
    }

    public float Schedule
    {
        set
        {
            // The fill is 1 minus the value, so a schedule of 0.25 leaves the bar three quarters
            // full.
            DOTween.Kill(mSchedule);
            DOTween.To(() => { return mSchedule.fillAmount; }, (v) => mSchedule.fillAmount = v, 1 - value, 0.3f).SetEase(Ease.InOutSine).SetId(mSchedule);
        }
    }

    protected UISprite mSchedule;
    protected UIWidget mWidget;

	void Awake()
	{
        mWidget = WJUtils.FindComponent<UIWidget>(gameObject, "Root");
        mSchedule = WJUtils.FindComponent<UISprite>(gameObject, "Schedule");
        Hide();
	}
	
    public void Show()
    {
        transform.DOKill();
        transform.DOLocalMoveY(0, 0.45f).SetEase(Ease.OutSine).SetDelay(0.3f);
        mSchedule.fillAmount = 1;
    }
    public void Hide()
    {
        transform.DOKill();
        transform.localPosition = new Vector3(0, 128, 0);
        mSchedule.fillAmount = 1;
        // Killing the widget's tweens also stops the endless Flash loop; the alpha then fades back
        // to 1.
        DOTween.Kill(mWidget);
        DOTween.To(() => { return mWidget.alpha; }, (a) => mWidget.alpha = a, 1, 0.3f).SetEase(Ease.Linear).SetId(mWidget);
    }
    public void Flash()
    {
        DOTween.Kill(mWidget);
        // Loops without end (-1), going between the current alpha and 0.45, until Hide or another
        // Flash kills it by the widget id.
        DOTween.To(() => { return mWidget.alpha; }, (a) => mWidget.alpha = a, 0.45f, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetId(mWidget);
    }
}
