/*
 * A three-step energy meter in the bottom-right UI. Add fills one step per pickup and reports when
 * the meter is full. Use then snaps the fill to full and drains it over the given duration; at the
 * end it runs the callback and stops the max-energy particles. Break empties the meter at once.
 * Start parks it below the screen at y -200, and Show and Hide slide it in and out.
 */
using UnityEngine;
using DG.Tweening;
using Holoville.HOTween;

public class P008EnergyBar : MonoBehaviour
{
    #region > ----- 字段

    private const int s_MaxValue = 3;
    protected UISprite mValueSpr;
    protected ParticleSystem mPsEffect;

    protected int mCurValue;

    #endregion


    #region > ----- 静态方法

    public static P008EnergyBar Generate()
    {
        GameObject tGo = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P008/EnergyBar", GameObject.Find("UI Root/Screen_BottomRight"), true);
        return tGo.AddComponent<P008EnergyBar>();
    }

    #endregion


    #region > ----- 事件

    void Start()
    {
        mValueSpr = WJUtils.FindComponent<UISprite>(this.gameObject, "front");
        mPsEffect = WJUtils.FindGameObjectByName(this.gameObject, "EnergyMax").particleSystem;
        mValueSpr.fillAmount = 0;
        mPsEffect.Stop();
       

        this.transform.localPosition = new Vector3(0, -200, 0);
    }

    public void Show()
    {
        this.transform.DOKill();
        this.transform.DOLocalMoveY(0,0.6f).SetEase(Ease.OutBack);
    }

    public void Hide()
    {
        this.transform.DOKill();
        this.transform.DOLocalMoveY(-250, 0.6f).SetEase(Ease.InBack);
    }

    #endregion

    #region > ----- 公共方法

    public bool Add()
    {
        // Once the meter is full, further calls leave the value at 3 but still return true.
        if (mCurValue < s_MaxValue)
        { 
            mCurValue++;
            HOTween.Kill(mValueSpr);
            // As the value goes 1, 2, 3, the fill fraction steps to 1/3, 2/3 and 1.
            HOTween.To(mValueSpr, 0.3f, "fillAmount", mCurValue / (float)s_MaxValue);
        }

        return mCurValue == s_MaxValue;
    }

    public void Use(float duration,ED_Void callback)
    {
        HOTween.Kill(mValueSpr);
        TweenParms tParms = new TweenParms().Prop("fillAmount", 0);
        tParms.Delay(0.3f);
        tParms.OnComplete(delegate()
        {
            if (callback != null)
                callback();
            mPsEffect.Stop();
        });
        

        // The drain waits 0.3 s, which lets the fill-to-full tween started next finish before the
        // meter empties.
        HOTween.To(mValueSpr, duration, tParms);
        HOTween.To(mValueSpr, 0.3f, "fillAmount", 1);

        mPsEffect.Play();

        // The value resets right away, so pickups during the drain count up from zero again.
        mCurValue = 0;
    }

    public void Break()
    {
        mCurValue = 0;
        mPsEffect.Stop();

        HOTween.Kill(mValueSpr);
        HOTween.To(mValueSpr, 0.3f, "fillAmount", 0);
    }

    #endregion

}
