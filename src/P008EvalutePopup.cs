/*
 * A results popup that shows the player's race placing and gems earned, then calls back. Popup
 * instantiates it, starts the scale-in, and sets CurRanking, GemCount and the callback before
 * Start runs. SuperStart reads those values to enable one of three Ranking_ objects and fill the
 * Num label. Once the show animation ends, either a tap on TouchBoard or a 4-second timer calls
 * DoFinish.
 */
using UnityEngine;

public class P008EvalutePopup : PopupBoxBase
{
    #region > ----- 枚举

    public enum Ranking
    { 
        Ranking_1,
        Ranking_2,
        Ranking_3
    }

    #endregion


    #region > ----- 事件

    public event ED_Void OnFinish;

    #endregion


    #region > ----- 字段

    public Ranking CurRanking;
    public int GemCount;
    protected GameObject[] mRankingsObj;
    protected DragObject mTouchBoard;

    #endregion


    #region > ----- 静态方法

    public static void Popup(Ranking ranking,int gemcount, ED_Void callback)
    {
        P008EvalutePopup tPop = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P008/EvaluatePopup", GameObject.Find("UI Root/Screen_Right"), true).AddComponent<P008EvalutePopup>();
        tPop.Show(0.6f, null, PopupMode.ScaleOutback);
        tPop.CurRanking = ranking;
        tPop.GemCount = gemcount;
        tPop.OnFinish += callback;
    }

    #endregion


    #region > ----- 事件

    protected override void SuperAwake()
    {
        base.SuperAwake();
        mMaskAlpha = 0.01f;
    }

    protected override void SuperStart()
    {
        base.SuperStart();

        mRankingsObj = new GameObject[3];
        for (int i = 0; i < 3; i++ )
        {
            mRankingsObj[i] = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Ranking_" + (i + 1).ToString());
            mRankingsObj[i].SetActive(false);
        }


        // The enum order matches the array, so Ranking_1 is index 0 and enables the object named
        // Ranking_1.
        mRankingsObj[(int)CurRanking].SetActive(true);

        WJUtils.FindComponent<UILabel>(this.gameObject, "Num").text = GemCount.ToString();

        Common.PlaySoundEffect("P008:010");
        Common.PlaySoundEffect("P008:011");
    }

    protected override void OnShowedOver()
    {
        base.OnShowedOver();

        mTouchBoard = WJUtils.FindComponent<DragObject>(this.gameObject, "TouchBoard");
        mTouchBoard.OnTouchBegin += new DragObject.EventTouchBegin(OnTouchMe);

        // If the player never taps, this finishes the popup after 4 seconds.
        Invoke("DoFinish", 4);
    }

    protected bool OnTouchMe(DragObject sender)
    {
        sender.RemoveEventFocus();
        DoFinish();
        return false;
    }

    #endregion

    #region > ----- 方法

    protected void DoFinish()
    {
        // DoFinish runs from either the tap or the timer. Unsubscribing the tap and cancelling the
        // pending Invoke together keep the callback from firing twice.
        mTouchBoard.OnTouchBegin -= new DragObject.EventTouchBegin(OnTouchMe);

        CancelInvoke("DoFinish");
        if (OnFinish != null)
            OnFinish();
    }

    #endregion
}
