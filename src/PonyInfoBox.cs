/*
 * Drives a corner display of a pony's level, experience fill and gem total, and changes the stored
 * gem count. Generate creates it under Screen_TopRight and sets PonyKey. Start finds the parts,
 * wires a click that opens LevelRewardsPopup and fills everything through ResetUI. AddGem and
 * MinusGem write the new total to GameManager and update the counter. ResetExp animates the fill
 * after experience changes, and the two position getters expose world positions of the icons.
 */
using UnityEngine;
using Holoville.HOTween;

public class PonyInfoBox : MonoBehaviour {

    public int PonyKey;
    
    protected UILabel mLevelLab;
    
    protected UIButton mInfoBtn;
    
    protected UISprite mPonyIcon;
    
    protected UISprite mLevelSchedule;
    
    protected UISprite mGemIcon;
    
    protected JumpyNumber mGemNumLab;

    public static PonyInfoBox Generate(int ponyKey) {
        PonyInfoBox component = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/PonyInfoBox" ,
                                               GameObject.Find("UI Root/Screen_TopRight") , true).AddComponent<PonyInfoBox>();
        component.PonyKey = ponyKey;
        return component;
    }

    void Start() {
        mLevelLab = WJUtils.FindComponent<UILabel>(gameObject , "LevelNum");
        mInfoBtn = WJUtils.FindComponent<UIButton>(gameObject , "Root");
        mPonyIcon = WJUtils.FindComponent<UISprite>(gameObject , "PonyIcon");
        mLevelSchedule = WJUtils.FindComponent<UISprite>(gameObject , "levelSchedule");
        mGemNumLab = WJUtils.FindComponent<JumpyNumber>(gameObject , "CoinNum");
        mGemIcon = WJUtils.FindComponent<UISprite>(gameObject , "CoinIcon");

        mInfoBtn.onClick.Add(new EventDelegate(this , "OnClick"));

        ResetUI();
    }

    protected void ResetUI() {
        mLevelLab.text = GameManager.Instance.QueryPonyLevel(PonyKey).ToString();
        mPonyIcon.spriteName = PonyTemplate.Tem(PonyKey.ToString()).Icon;
        // The button's normal sprite is set to match the pony icon.
        mInfoBtn.normalSprite = mPonyIcon.spriteName;
        // At max level the fill sprite is swapped and the bar is shown full instead of the level
        // fraction.
        if(GameManager.Instance.IsPonyMaxLevel(PonyKey)) {
            mLevelSchedule.spriteName = "PonyIcon_borad03";
            mLevelSchedule.fillAmount = 1f;
        }else {
            mLevelSchedule.fillAmount = GameManager.Instance.CalcCurrentLevelSchedule(PonyKey);
        }
        // Both the current value and the result value are set to the stored total, whereas AddGem
        // and MinusGem change only ResultValue.
        mGemNumLab.SetCurValue(GameManager.Instance.QueryGemCount());
        mGemNumLab.ResultValue = GameManager.Instance.QueryGemCount();
    }

    void OnClick() {
        LevelRewardsPopup.Popup(PonyKey);
    }

    public Vector3 GetPonyIconPos() {
        return mPonyIcon.transform.position;
    }

    public Vector3 GetGemIconPos() {
        return mGemIcon.transform.position;
    }

    /// <summary>
    /// The sign of count is ignored, so AddGem(-5) also adds 5. The total is written even when
    /// count is 0, and the green flyout appears only when needFadeInout is true. Returns the new
    /// total.
    /// </summary>
    public int AddGem(int count , bool needFadeInout = false) {
        int value = GameManager.Instance.QueryGemCount() + Mathf.Abs(count);
        GameManager.Instance.SetGemCount(value);
        if(count != 0) {
            mGemNumLab.ResultValue = value;
            if(needFadeInout) {
                LabelFadeInout.ShowFlyout(mGemNumLab.transform , Vector3.zero , "+" + Mathf.Abs(count) , Vector3.up * 80 , Color.green , 1 , 32);
            }
        }
        return value;
    }

    /// <summary>
    /// The sign is ignored here too: MinusGem(5) and MinusGem(-5) both take 20 down to 15. A
    /// nonzero change always shows a red flyout moving downward.
    /// </summary>
    public int MinusGem(int count) {
        int value = GameManager.Instance.QueryGemCount() - Mathf.Abs(count);
        GameManager.Instance.SetGemCount(value);
        if(count != 0) {
            mGemNumLab.ResultValue = value;
            LabelFadeInout.ShowFlyout(mGemNumLab.transform , Vector3.zero , "-" + Mathf.Abs(count) , Vector3.down * 80 , Color.red , 1 , 32);
        }
        return value;
    }

    public void ResetExp(bool isLevelUp) {
        // Kills running tweens on the fill so a new call does not compete with a previous one.
        HOTween.Kill(mLevelSchedule);
        if(isLevelUp) {
            // On level-up the bar first fills to 1 in 0.3 seconds. On completion it updates the
            // label, then either shows the max-level look or resets to 0 and fills to the new
            // fraction (for example 0.25) in another 0.3 seconds.
            TweenParms parms = new TweenParms();
            parms.Prop("fillAmount" , 1);
            parms.Ease(EaseType.Linear);
            parms.OnComplete(delegate() {
                mLevelLab.text = GameManager.Instance.QueryPonyLevel(PonyKey).ToString();
                if(GameManager.Instance.IsPonyMaxLevel(PonyKey)) {
                    mLevelSchedule.spriteName = "PonyIcon_borad03";
                    mLevelSchedule.fillAmount = 1f;
                }else {
                    mLevelSchedule.fillAmount = 0;
                    float schedule = GameManager.Instance.CalcCurrentLevelSchedule(PonyKey);
                    HOTween.To(mLevelSchedule , 0.3f , "fillAmount" , schedule , false , EaseType.Linear , 0);
                }
            });
            HOTween.To(mLevelSchedule , 0.3f , parms);
        }else {
            // Without a level-up the bar tweens straight to the new fraction while the label
            // updates immediately.
            float schedule = GameManager.Instance.CalcCurrentLevelSchedule(PonyKey);
            HOTween.To(mLevelSchedule , 0.3f , "fillAmount" , schedule , false , EaseType.Linear , 0);
            mLevelLab.text = GameManager.Instance.QueryPonyLevel(PonyKey).ToString();
        }
    }
}
