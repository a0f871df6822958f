/*
 * Shows a seven-day login reward track and pays out the current day's gems. Popup reads the last
 * claimed day and the last claim time from PlayerPrefs. It shows the panel only when more than
 * 86400 has elapsed since that time (a day, if times are in seconds); otherwise it calls back with
 * 0. SuperStart marks earlier days as collected, the current day as claimable and later days as
 * waiting. A claim runs OnClickGet, then OnWaitHide one second later, and Hide's completion pays
 * the gems and saves the new day and time.
 */
using UnityEngine;

public class LoginPanel : PopupBoxBase {
    public int Day = 1;

    public ED_Void_I OnGemRewards;

    public long NowTime;

    protected int mGemRewardsCount;

    protected UISprite mCurGet;
    protected UISprite mCurCanGet;

    public static void Popup(ED_Void_I callback , long nowTime = -1) {
        // The day cycles through 1 to 7. With no saved value the default 7 becomes 7 % 7 + 1 = 1;
        // a saved 3 becomes 4, and a saved 7 wraps back to 1.
        int preday = PlayerPrefs.GetInt("[LoginDays]" , 7);
        // With no saved time the last claim is treated as time 0.
        long preTime = long.Parse(PlayerPrefs.GetString("[LastLoginTimes]" , "0"));
        preday = preday % 7;
        preday ++;
        if(nowTime - preTime > 60 * 60 * 24) {
            GameObject panelPrefab = WJUtils.InstantiatePrefab("UI/Login/Prefabs/LoginPanel" ,
                                                    GameObject.Find("UI Root") , true);
            LoginPanel panel = panelPrefab.AddComponent<LoginPanel>();
            panel.Day = preday;
            panel.NowTime = nowTime;
            panel.OnGemRewards = callback;
            panel.Show(null , PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);
        }else {
            // When the panel is skipped, the caller still receives the callback, with 0 gems.
            callback(0);
        }
    }

    protected override void SuperStart() {
        base.SuperStart();

        // Each of the seven days reads its LoginTemplate row keyed "1" to "7" and its "DayN"
        // child.
        for(int i = 1 ; i <= 7 ; i++) {
            LoginTemplate tem = LoginTemplate.Tem(i.ToString());
            GameObject itemGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject , "Day" + i.ToString());
            UILabel description = WJUtils.FindComponent<UILabel>(itemGo , "Description");
            description.text = tem.Description;
            UISprite getSprite = WJUtils.FindComponent<UISprite>(itemGo , "Get");
            UISprite canGetSprite = WJUtils.FindComponent<UISprite>(itemGo , "CanGet");
            UISprite waitGetSprite = WJUtils.FindComponent<UISprite>(itemGo , "WaitGet");
            // All state sprites and the connector start hidden, and exactly one state per day is
            // shown again below.
            getSprite.alpha = 0;
            canGetSprite.alpha = 0;
            waitGetSprite.alpha = 0;
            UISprite linkLine = WJUtils.FindComponent<UISprite>(itemGo , "connection");
            linkLine.alpha = 0;
            //未领取显示金币状态
            WJUtils.FindComponent<UILabel>(canGetSprite.gameObject , "Count").text = tem.Gem.ToString();
            WJUtils.FindComponent<UILabel>(waitGetSprite.gameObject , "Count").text = tem.Gem.ToString();
            // Days before the current one show as collected, with their connector line.
            if(i < Day) {
                getSprite.alpha = 1;
                linkLine.alpha = 1;
            }else if(i == Day) {
                // The current day's sprites are kept for the claim handler and the particles in
                // OnShowedOver.
                mGemRewardsCount = tem.Gem;
                mCurGet = getSprite;
                mCurCanGet = canGetSprite;
                canGetSprite.alpha = 1;
                // Only the current day's button is wired, so earlier and later days cannot be
                // claimed.
                canGetSprite.GetComponent<UIButton>().onClick.Add(new EventDelegate(this , "OnClickGet"));
            }else {
                waitGetSprite.alpha = 1;
            }
        }
    }

    protected override void OnShowedOver() {
        base.OnShowedOver();
        Common.ShowParticles("Glitering" , mCurCanGet.gameObject , -1);
    }

    private void OnClickGet() {
        mCurGet.alpha = 1;
        mCurCanGet.gameObject.SetActive(false);
        // Clearing the listener, together with hiding the button, stops repeated taps during the
        // one-second wait from claiming again.
        mCurCanGet.GetComponent<UIButton>().onClick.Clear();
        Common.ShowParticles("ChangeOther" , mCurGet.gameObject , -1);
        Common.PlaySoundEffect("P001:307");
        Invoke("OnWaitHide" , 1);
    }

    private void OnWaitHide() {
        // The payout re-reads the gem amount from the row for Day. It saves NowTime and Day only
        // after the popup has hidden, so the next Popup advances from this day.
        Hide(delegate() {
            if(OnGemRewards != null)
                OnGemRewards(LoginTemplate.Tem(Day.ToString()).Gem);

            PlayerPrefs.SetString("[LastLoginTimes]" , NowTime.ToString());
            PlayerPrefs.SetInt("[LoginDays]" , Day);
            PlayerPrefs.Save();
        } , true);
    }
}
