/*
 * Plays the opening movie scaled to screen width, then loads the Select scene through the loading
 * screen. A tap cover becomes active once loading ends, and only after a previous run finished the
 * movie does tapping it toggle a skip button. Reaching the end of the movie counts as a skip and
 * records CG_Showed in PlayerPrefs.
 */
using UnityEngine;
using MMT;
using HOTween = Holoville.HOTween.HOTween;

public class TitleCgScene : PBase
{
    protected MobileMovieTexture mMovie;
    protected DragObject mSkip;
    protected DragObject mEvenCover;
    protected GameObject mTVbox;
    protected bool mIsShowSkip = false;
    
    protected override void SuperAwake()
    {
        AutoInitEventMask();
        InitSkipButton();
        InitMovie();
        InitEvenCover();
    }

    protected override void SuperStart()
    {
    }

    protected override void OnFinishLoading()
    {
        mMovie.Play();
        Common.PlaySoundEffect("CG:001");
        mEvenCover.gameObject.SetActive(true);
    }

    protected void InitSkipButton()
    {
        mSkip = GameObject.Find("Skip").AddComponent<DragObject>();
        mSkip.OnClick += OnSkipClick;
        mSkip.TouchEffectRotationBy = Vector3.zero;
        mSkip.TouchEffectPositionBy = Vector3.zero;
        mSkip.CanDragMove = false;

        UISprite spr = mSkip.GetComponent<UISprite>();
        // The skip button starts invisible; ShowSkip and HideSkip fade it.
        spr.alpha = 0;
    }

    protected void InitMovie()
    {
        mMovie = GameObject.Find("MovieTexture").GetComponent<MobileMovieTexture>();
        mMovie.onFinished += OnMovieFinish;
        // Fits a 1363 by 768 frame to the NGUI width: a width of 1024 gives scale 0.751 and a 1024
        // by 577 box.
        float scale = WJUtils.Pixel2Ngui(Screen.width) / 1363.0f;
        mTVbox = GameObject.Find("TV");
        mTVbox.transform.localScale = new Vector3(1363.0f * scale, 768.0f * scale, 1);
    }

    protected void InitEvenCover()
    {
        mEvenCover = GameObject.Find("EventCover").GetComponent<DragObject>();
        // Skipping is offered only after CG_Showed has been saved, so a first viewing gets no tap
        // handler.
        if(PlayerPrefs.GetInt("CG_Showed", 0) == 1) {
            mEvenCover.OnTouchBegin += (sender) => {
                if(mIsShowSkip) {
                    HideSkip();
                } else {
                    ShowSkip();
                }
                sender.RemoveEventFocus();
                return false;
            };
        }
        mEvenCover.gameObject.SetActive(false);
    }

    protected void ShowSkip()
    {
        mIsShowSkip = true;
        UISprite spr = mSkip.GetComponent<UISprite>();
        // Kills the running fade so rapid toggles start from the current alpha.
        HOTween.Kill(spr);
        HOTween.To(spr, 0.15f, "alpha", 1, false, Holoville.HOTween.EaseType.Linear, 0.0f);
    }

    protected void HideSkip()
    {
        mIsShowSkip = false;
        UISprite spr = mSkip.GetComponent<UISprite>();
        HOTween.Kill(spr);
        HOTween.To(spr, 0.15f, "alpha", 0);
    }

    protected bool OnSkipClick(DragObject sender)
    {
        // A null sender means the movie ended, so no button sound plays.
        if(sender != null) {
            Common.PlaySoundEffect("Common:button");
        }
        HideSkip();
        mSkip.enabled = false;
        GotoScene(PageNumber.Select.ToString(), "LoadingScene");
        // Unity's null check also catches an already destroyed cover; the field is cleared so
        // later calls skip it.
        if(mEvenCover) {
            Destroy(mEvenCover.gameObject);
        }
        mEvenCover = null;
        return false;
    }

    protected void OnMovieFinish(MobileMovieTexture sender)
    {
        OnSkipClick(null);
        PlayerPrefs.SetInt("CG_Showed", 1);
        PlayerPrefs.Save();
    }

    protected override PageNumber GetPageNum()
    {
        return PageNumber.TitleCg;
    }
}
