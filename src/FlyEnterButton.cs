/*
 * Shows the fly-mode button and its cooldown. The cooldown end time is kept in PlayerPrefs as
 * DateTime ticks. ResetCD sets it to now plus QueryCD. Dirty compares it with now: while it is in
 * the future, the disabled button shows and a once-a-second tick counts down. When the count
 * reaches zero, the stored time is set back to 0 and the usable button returns. A store purchase
 * calls Dirty again, so the remaining time is clamped to the new cooldown.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using DG.Tweening;

public class FlyEnterButton : MonoBehaviour
{
    protected UIButton mAbleButton;
    protected UIButton mDisableButton;
    protected UILabel mCountDownLab;
    protected int mCountDown;

    public static FlyEnterButton Create(ED_Void onclickAbleButton, ED_Void onclickDisableButton)
    {
        FlyEnterButton fe = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/FlyEnterButton", GameObject.Find("UI Root/Screen_BottomLeft"), true).AddComponent<FlyEnterButton>();
        fe.OnAbleButton += onclickAbleButton;
        fe.OnDisableButton += onclickDisableButton;
        return fe;
    }

    void Awake()
    {
        mAbleButton = WJUtils.FindComponent<UIButton>(gameObject, "AbleButton");
        mDisableButton = WJUtils.FindComponent<UIButton>(gameObject, "DisableButton");
        mCountDownLab = WJUtils.FindComponent<UILabel>(gameObject, "CountDown");

        mAbleButton.onClick.Add(new EventDelegate(this, "OnClickAbleButton"));
        mDisableButton.onClick.Add(new EventDelegate(this, "OnClickDisableButton"));

        mCountDownLab.text = string.Empty;
        Store.OnStorePurchasedCallback += OnPurchased;
    }

    void OnDestroy()
    {
        Store.OnStorePurchasedCallback -= OnPurchased;
    }

    void Start()
    {
        Hide(0, 0);
        Dirty();
    }

    void OnPurchased()
    {
        Dirty();
    }

    void OnClickAbleButton()
    {
        if (OnAbleButton != null)
        {
            OnAbleButton();
        }
    }
    void OnClickDisableButton()
    {
        if (OnDisableButton != null)
        {
            OnDisableButton();
        }
    }

    public void ResetCD()
    {
        DateTime now = DateTime.Now;
        now = now.AddSeconds(QueryCD());
        PlayerPrefs.SetString("[FlyOpenTime]", now.Ticks.ToString());
        Dirty();
    }

    public event ED_Void OnAbleButton;
    public event ED_Void OnDisableButton;

    protected void Dirty()
    {
        DateTime now = DateTime.Now;
        // An empty store reads as tick 0, which is never after now, so the usable button shows.
        DateTime dtfly = new DateTime(long.Parse(PlayerPrefs.GetString("[FlyOpenTime]", "0")));
        bool isServing = dtfly > now;
        mAbleButton.gameObject.SetActive(!isServing);
        mDisableButton.gameObject.SetActive(isServing);
        if (isServing)
        {
            // Clamped to the current cooldown: if 1000 s remain and a purchase cuts QueryCD to
            // 300, the countdown restarts at 300.
            mCountDown = Mathf.Clamp((int)((dtfly - now).TotalSeconds), 0, QueryCD());
            CancelInvoke("OnCountDownTick");
            // The repeat is cancelled first so that calling Dirty again doesn't start a second
            // tick; the first tick runs at once and counts down by one.
            InvokeRepeating("OnCountDownTick", 0, 1);
        } 
    }

    protected int QueryCD()
    {
        MainScene ms = null;
        GameObject go = GameObject.Find("PBase");
        if (go)
        {
            ms = go.GetComponent<MainScene>();
        }
        // 300 s after an in-app purchase and 1800 s before it, unless a MainScene on PBase
        // supplies its own values.
        return Common.IsInAppPurchased() ? (ms ? ms.FlyCDAfterGetAll : 300) :
            (ms ? ms.FlyCD : 1800);
    }

    protected void OnCountDownTick()
    {
        --mCountDown;
        if (mCountDown <= 0)
        {
            CancelInvoke("OnCountDownTick");
            PlayerPrefs.SetString("[FlyOpenTime]", 0.ToString());
            Dirty();
        }
        else
        {
            // Minutes and seconds, so 125 shows "02:05".
            mCountDownLab.text = string.Format("{0:00}:{1:00}", mCountDown / 60, mCountDown % 60);
        }
    }

    public void Show()
    {
        gameObject.transform.DOKill();
        gameObject.transform.DOLocalMoveX(0, 0.45f).SetEase(Ease.OutBack);
    }

    public void Hide(float delay, float duration)
    {
        // Zero delay and duration snap the button off screen at x -128; otherwise it jumps to 0
        // and slides out after the delay.
        if (delay < 0.01f && duration < 0.01f)
        {
            gameObject.transform.localPosition = new Vector3(-128, 0, 0);
        }
        else
        {
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.DOKill();
            gameObject.transform.DOLocalMoveX(-128, duration).SetEase(Ease.InBack).SetDelay(delay);
        }
    }
}
