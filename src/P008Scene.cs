/*
 * Runs a pony race in which the player pony and two AI ponies run along x, and each screen tap
 * makes the player jump. Awake builds the ponies, touch input and HUD bars; Start then measures
 * the camera offset from the player. The first tap starts everyone rushing, and speed-up pickups
 * charge the energy bar until a full bar grants a timed rush. When the player finishes, the ponies
 * are ranked by x onto a podium, and the evaluation popup hands out rewards by place.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using DG.Tweening;

public class P008Scene : PMiniGame
{
    #region > ----- 字段

    protected List<P008Pony> mPonys;
    protected P008Player mPlayer;
    protected bool mIsGameStart;
    protected NGUIEventDelegate mTouchBoard;
    protected P008ProgressBar mProgressBar;
    protected P008EnergyBar mEnergyBar;
    protected UISprite mTapHint;

    protected Transform mCameraTrans;
    protected Vector3 mCameraOffset = Vector3.zero;

    /// <summary>
    /// These values are copied to every pony in InitPonys during Awake, so changing them later has
    /// no effect.
    /// </summary>
    public float PonyAcc = 6.0f;
    public float PonyDefaultSpeed = 2.0f;
    public float AI_JumpMaxDistance = 2.0f;

    #endregion


    #region > ----- 事件

    protected override void SuperAwake()
    {
        base.SuperAwake();
        InitPonys();
            
        InitTouchboard();

        InitProgressbar();
        InitEnergybar();

    }

    protected override void SuperStart()
    {
        base.SuperStart();

        InitCamera();
        InitTapHint();

    }

    protected override void OnFinishLoading()
    {
        base.OnFinishLoading();

        // The hint appears 2 seconds after loading unless a tap cancels it first through
        // HideTapHint.
        Invoke("ShowTapHint", 2);
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();

    }

    private void Update()
    {
        if (mIsGameStart)
        {
            // This eases the camera toward the player plus the offset from Start. The factor
            // deltaTime*3 closes about 5% of the gap per frame at 60 fps.
            this.mCameraTrans.position = Vector3.Lerp(this.mCameraTrans.position, mPlayer.transform.position + mCameraOffset, Time.deltaTime * 3);
        }
    }

    #endregion


    #region > ----- 方法

    protected void InitTapHint()
    {
        mTapHint = GameObject.Find("TapHint").GetComponent<UISprite>();
        mTapHint.alpha = 0;
        mTapHint.transform.GetChild(0).particleSystem.Stop();
    }

    protected void InitPonys()
    {
        List<int> tAIPonys = new List<int>();

        // Pony keys run from 1001 to 1004; leaving out the selected key gives the AI candidates,
        // and the first two are used.
        for (int i = 1001; i <= 1004; i++)
        {
            if (GameManager.Instance.SelectPonyKey != i)
                tAIPonys.Add(i);
        }

        mPlayer = P008Player.Replace(GameManager.Instance.SelectPonyKey, GameObject.Find("Art/Ponys/Player"));
        mPlayer.OnFinish += OnPlayerFinish;
        mPlayer.OnGetSpeedUp += OnPlayerGetSpeedUp;
        mPlayer.OnBreakRush += OnBreakPlayerRush;

        mPonys = new List<P008Pony>();
        // The player is index 0 until OnShowPodium sorts the list.
        mPonys.Add(mPlayer);
        mPonys.Add(P008AI.Replace(tAIPonys[0], GameObject.Find("Art/Ponys/AI_1"), mPlayer, AI_JumpMaxDistance));
        mPonys.Add(P008AI.Replace(tAIPonys[1], GameObject.Find("Art/Ponys/AI_2"), mPlayer, AI_JumpMaxDistance));
        mPonys[1].NeedVoice = false;
        mPonys[2].NeedVoice = false;

        for (int i = 0; i < mPonys.Count; i++)
        { 
            mPonys[i].Acc = PonyAcc;
            mPonys[i].DefaultSpeed = PonyDefaultSpeed;
        }
    }

    protected void InitTouchboard()
    {
        mTouchBoard = GameObject.Find("TouchBoard").GetComponent<NGUIEventDelegate>();
        mTouchBoard.OnTouchBegin += new NGUIEventDelegate.EventParams(OnTouchScreenBegin);
    }

    protected void InitCamera()
    {
        mCameraTrans = Camera.main.transform;
        mCameraOffset = mCameraTrans.transform.position - mPlayer.transform.position;
    }

    protected void InitEnergybar()
    {
        mEnergyBar = P008EnergyBar.Generate();
    }

    protected void InitProgressbar()
    {
        mProgressBar = P008ProgressBar.Generate();
        // This reads mPlayer, so InitPonys must run before it.
        mProgressBar.SetData(mPlayer.gameObject, GameObject.Find("PR_StartPoint"), GameObject.Find("PR_EndPoint"));
    }

    protected void ShowTapHint()
    {
        CancelInvoke("ShowTapHint");
        mTapHint.transform.GetChild(0).particleSystem.Play();
        DOTween.Kill(mTapHint);
        // Tagging the tween with mTapHint as its id lets DOTween.Kill stop a fade that is still
        // running.
        DOTween.To(()=>{return mTapHint.alpha;},a=>{mTapHint.alpha = a;},1,0.3f).SetEase(Ease.Linear).SetId(mTapHint);
    }

    protected void HideTapHint()
    {
        // Cancelling the pending delayed show keeps the hint from reappearing after the race has
        // begun.
        CancelInvoke("ShowTapHint");
        mTapHint.transform.GetChild(0).particleSystem.Stop();
        DOTween.Kill(mTapHint);
        DOTween.To(() => { return mTapHint.alpha; }, a => { mTapHint.alpha = a; }, 0, 0.3f).SetEase(Ease.Linear).SetId(mTapHint);
    }

    protected void OnRandomPlayDubbing()
    {
        // The ranking starts at 1 and adds one for each pony ahead of the player on x. With three
        // ponies, 3 means last place, which picks the other voice clip.
        int tRanking = 1;
        for (int i = 0; i < mPonys.Count; i++)
        {
            if (mPlayer != mPonys[i])
            {
                if (mPonys[i].transform.position.x > mPlayer.transform.position.x)
                    tRanking++;
            }
        }

        Common.PlaySoundEffect(tRanking==3?"P008:012":"P008:003");
    }

    #endregion

    #region > ----- 消息

    protected void OnTouchScreenBegin(NGUIEventDelegate sender)
    {
        // The first tap starts the race, and every tap, the first included, makes the player jump.
        if (!mIsGameStart)
        {
            mIsGameStart = true;
            for (int i = 0; i < mPonys.Count; i++)
            {
                mPonys[i].SetStage(P008Pony.PonyStage.Rush, false);
            }
            mProgressBar.Show();
            mEnergyBar.Show();
            HideTapHint();

            Common.PlaySoundEffect("P008:002");
            // After an 8-second delay, this plays a placing voice every 8 seconds until the player
            // finishes.
            InvokeRepeating("OnRandomPlayDubbing", 8, 8);
        }
            
        mPlayer.SetStage(P008Pony.PonyStage.Jump, false);
    }

    protected void OnPlayerFinish(P008Pony sender)
    {
        Common.PlaySoundEffect("P008:008");
        // Destroying the touch board stops further taps from reaching the player.
        Destroy(mTouchBoard.gameObject);
        Camera.main.transform.parent = GameObject.Find("Art").transform.parent;
        Camera.main.transform.localPosition += Vector3.right * 0.08f;

        HOTween.To(Camera.main.transform, 0.6f, "localPosition", Vector3.right * 1.3f, true, EaseType.EaseOutSine, 0);

        mProgressBar.Hide();
        mEnergyBar.Hide();

        mGameMenu.transform.DOMoveX(-128, 0.3f).SetEase(Ease.OutBack);
        Common.ShowParticles("TrainFinish", GameObject.Find("UI Root"), -1);
        Invoke("OnShowPodium", 2);

        CancelInvoke("OnRandomPlayDubbing");

        // Clearing the flag stops Update from pulling the camera back to the player.
        mIsGameStart = false;
    }

    protected void OnShowPodium()
    {
        // This sorts by descending x so index 0 is the leader; for example, x values 5, 9, 7
        // become 9, 7, 5.
        mPonys.Sort(delegate(P008Pony x, P008Pony y)
        {
            return y.transform.position.x.CompareTo(x.transform.position.x);
        });

        SwitchPage.Show(delegate()
        {
            Camera.main.gameObject.SetActive(false);
            
            GameObject tShowGo = WJUtils.FindGameObjectByName(GameObject.Find("Art"), "EndScenc");
            tShowGo.SetActive(true);
            int tRanking = 0;
            // Each pony is parented under podium slot Ranking_1 to Ranking_3 in finishing order,
            // and the slot's own renderer is hidden.
            for (int i = 0; i < mPonys.Count; i++)
            {
                mPonys[i].SetStage(P008Pony.PonyStage.Ranking, true);
                GameObject tRankGo = WJUtils.FindGameObjectByNameInAllChildren(tShowGo, "Ranking_" + (i + 1).ToString());
                WJUtils.AddChild(tRankGo, mPonys[i].gameObject, true);
                tRankGo.renderer.enabled = false;
                if (mPonys[i] == mPlayer)
                    tRanking = i;
            }

            Destroy(mProgressBar.gameObject);
            Destroy(mEnergyBar.gameObject);

            // Rewards follow the player's index: first place gets 30 gems and 16 exp, second gets
            // 20 and 12, and anything else gets 15 and 8.
            int tGem = 15;
            int tExp = 8;
            if (tRanking == 0)
            {
                tGem = 30;
                tExp = 16;
            }
            else if (tRanking == 1)
            {
                tGem = 20;
                tExp = 12;
            }

            // The index 0 to 2 casts straight onto the popup's Ranking enum, and CompleteGame runs
            // only when the popup finishes.
            P008EvalutePopup.Popup((P008EvalutePopup.Ranking)tRanking, tGem, delegate() { CompleteGame(0, tExp, tGem, false); });

        }, 1, 0);
    }

    protected void OnBreakPlayerRush(P008Pony sender)
    {
        mEnergyBar.Break();
    }

    protected void OnPlayerGetSpeedUp(P008Pony sender)
    {
        // Each pickup adds one step; the third step returns true and starts a 3-second rush, which
        // the drain's callback ends.
        if (mEnergyBar.Add())
        {
            sender.Rush();
            mEnergyBar.Use(3, delegate() { sender.StopRush(); });
        }
    }


    #endregion

    #region > ----- 事件

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P008;
    }

    protected override void OnNotityStoreClose()
    {
        // After the store closes, a locked game that has not been bought returns to the main
        // scene; otherwise the tap hint returns after 2 seconds.
        GameTemplate Tem = GameTemplate.Tem(GetPageNum().ToString());
        if (Tem.IsLocked && !Common.IsGamePurchased())
        {
            GotoScene("Main", "LoadingScene");
        }
        else
        {
            //允许继续游戏
            Invoke("ShowTapHint", 2);
        }
    }
    #endregion
}
