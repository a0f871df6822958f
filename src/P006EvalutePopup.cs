/*
 * Result popup for P006 that shows a cup and a rating title chosen by finishing time, along with
 * the time taken and a new-record badge. SuperAwake calls Init, which finds each child widget by
 * name and hides all three cups and titles. SuperStart resets the jumping time counter and hides
 * the badge. The caller sets UseTime and RecordTime, then calls ShowRewardCup, which picks the
 * tier and opens the popup. Once the show animation is over, OnShowedOver sends the counter to
 * UseTime and, for a time under the record, animates the badge in.
 */
using UnityEngine;
using Holoville.HOTween;
using TORVILOR;
                           
public class P006EvalutePopup : PopupBoxBase {

    public int UseTime { get; set; }
    public int RecordTime{ get; set; }

    public GameObject CopperCup;
    public GameObject SilverCup;
    public GameObject GoldCup;
    public UISprite mGoodSpr;
    public UISprite mGreatSpr;
    public UISprite mPerfectSpr;
    public UILabel mCoinLable;
    public UILabel mBestTime;
    public JumpyNumber mDoneTime;
    public UISprite mNewRecord;
    public UILabel mCurrTimeTitle;
    public UILabel mBestTimeTitle;

	public static P006EvalutePopup Generate()
	{
        GameObject screenRight = GameObject.Find("UI Root/Screen_Right");
        return WJUtils.InstantiatePrefab("UI/Game/Prefabs/P006/EvaluatePopup", screenRight, true).AddComponent<P006EvalutePopup>();
	}

    protected override void SuperAwake()
    {
        base.SuperAwake();
        mMaskAlpha = 0.01f;
        Init();
    }
    protected void Init()
    {
        // Under Cup and EvaTitle, children _01, _02 and _03 map to gold/Perfect, silver/Great and
        // copper/Good. All start hidden so that ShowRewardCup turns on exactly one pair.
        GameObject cup = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Cup");
        CopperCup = WJUtils.FindGameObjectByNameInAllChildren(cup, "_03");
        CopperCup.SetActive(false);
        SilverCup = WJUtils.FindGameObjectByNameInAllChildren(cup, "_02");
        SilverCup.SetActive(false);
        GoldCup = WJUtils.FindGameObjectByNameInAllChildren(cup, "_01");
        GoldCup.SetActive(false);

        GameObject evaTitle = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "EvaTitle");
        mGoodSpr = WJUtils.FindGameObjectByNameInAllChildren(evaTitle, "_03").GetComponent<UISprite>();
        mGoodSpr.gameObject.SetActive(false);
        mGreatSpr = WJUtils.FindGameObjectByNameInAllChildren(evaTitle, "_02").GetComponent<UISprite>();
        mGreatSpr.gameObject.SetActive(false);
        mPerfectSpr = WJUtils.FindGameObjectByNameInAllChildren(evaTitle, "_01").GetComponent<UISprite>();
        mPerfectSpr.gameObject.SetActive(false);

        GameObject nowRecord = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "NowRecord");
        mDoneTime = WJUtils.FindGameObjectByNameInAllChildren(nowRecord, "Num").AddComponent<JumpyNumber>();
        // The suffix follows the language in the settings asset: Chinese gets a Chinese seconds
        // suffix, and every other language gets " sec.".
        mDoneTime.SuffixStr = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language == SystemLanguage.Chinese ? " 秒" : " sec.";
        mDoneTime.GetComponent<UILabel>().text = "0";

        GameObject bestRecord = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "BestRecord");
        mBestTime = WJUtils.FindGameObjectByNameInAllChildren(bestRecord, "Num").GetComponent<UILabel>();
        mBestTime.GetComponent<UILabel>().text = "0";

        GameObject coin = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Coin");
        mCoinLable = WJUtils.FindGameObjectByNameInAllChildren(coin, "Num").GetComponent<UILabel>();
        mNewRecord = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "NewRecord").GetComponent<UISprite>();
        mCurrTimeTitle = WJUtils.FindGameObjectByNameInAllChildren(nowRecord, "Title").GetComponent<UILabel>();
        mBestTimeTitle = WJUtils.FindGameObjectByNameInAllChildren(bestRecord, "Title").GetComponent<UILabel>();
        // The two titles come from string-table entries 1004 and 1005. string.Format is called
        // with no arguments, so it only runs format processing on the template text.
        mCurrTimeTitle.text = string.Format(StringsTemplate.Tem("1004").text);
        mBestTimeTitle.text = string.Format(StringsTemplate.Tem("1005").text);
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        // SuperStart sets a target of 0 and a 0.03 s tick, so the counter stays at zero until
        // OnShowedOver sets the real time.
        mDoneTime.ResultValue = 0;
        mDoneTime.TickTime = 0.03f;
        mNewRecord.gameObject.SetActive(false);
    }

    public void ShowRewardCup(float time)
    {
        // Tiers by seconds: 75 gives gold and Perfect, 100 gives silver and Great, and 150 gives
        // copper and Good. The bounds 90 and 120 fall in the faster tier. Only the silver tier
        // plays an extra sound here.
        if (time <= 90)
        {
            GoldCup.SetActive(true);
            mPerfectSpr.gameObject.SetActive(true);
        }
        if (time > 90 && time <= 120)
        {
            SilverCup.SetActive(true);
            mGreatSpr.gameObject.SetActive(true);
            Common.PlaySoundEffect("P006:025");
        }
        if (time > 120)
        {
            CopperCup.SetActive(true);
            mGoodSpr.gameObject.SetActive(true);
        }


        // Opens the popup with the base class's ScaleOutback mode and passes a callback that plays
        // two sounds.
        Show(() => { Common.PlaySoundEffect("P006:021"); Common.PlaySoundEffect("P006:024"); }, PopupMode.ScaleOutback);
    }

    protected override void OnShowedOver()
    {
        base.OnShowedOver();
         Common.PlaySoundEffect("P006:023");
         Common.PlaySoundEffect("P006:022");
        
        // Only a strictly smaller UseTime counts as a new record, so tying the record shows no
        // badge. Both branches give the counter the same target; only the badge differs.
        if (UseTime < RecordTime)
        {
            mDoneTime.ResultValue = UseTime;
            mNewRecord.gameObject.SetActive(true);
            // The badge starts invisible at three times its size. After a 0.6 s delay it shrinks
            // to normal over 0.3 s while fading in over 0.15 s.
            mNewRecord.alpha = 0;
            mNewRecord.gameObject.transform.localScale = Vector3.one * 3;
            TweenParms tParm = new TweenParms();
            tParm.Prop("localScale", Vector3.one);
            tParm.Ease(EaseType.EaseInOutBack);
            tParm.Delay(0.6f);
            HOTween.To(mNewRecord.transform, 0.3f, tParm);

            tParm = new TweenParms();
            tParm.Prop("alpha", 1f);
            tParm.Ease(EaseType.EaseInOutBack);
            tParm.Delay(0.6f);
            HOTween.To(mNewRecord, 0.15f, tParm);
        }
        else
        {
            mDoneTime.ResultValue = UseTime;
        }
        // Halves the 0.03 s tick set in SuperStart now that the counter has its real target.
        mDoneTime.TickTime = 0.015f;
        mDoneTime.JumpyFactor = 0.1f;
    }
}
