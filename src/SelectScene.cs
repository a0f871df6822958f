/*
 * Runs the pony selection screen: four ponies and a coming-soon slot sit at fixed angles on a
 * rotating circle, horizontal drags turn the circle, and taps focus or pick a pony. SuperStart
 * wires everything in dependency order, and the focused key flows from the touch handlers through
 * mSelectPonyInfo.PonyKey into ChoosePony, which highlights that pony. Picking an unlocked pony
 * stores its key in GameManager and loads the main scene after one second, while locked ones open
 * the store or a gem-unlock dialog. Gem totals, the sound toggle and purchase notices keep the HUD
 * current.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class SelectScene : PBase
{
    /// <summary>
    /// Key restored when the scene starts; -1 means unset, and InitSelectPonyKey then takes
    /// GameManager's key. Being static it keeps its value across scene loads until OnGotoMainScene
    /// resets it.
    /// </summary>
    public static int sSelectPonyKey = -1;
    /// <summary>
    /// Static, so the intro voice plays only on the first visit while the app runs.
    /// </summary>
    private static bool sEnterSoundPlayed = false;

    protected ObjectCircle mObjectCircle;
    protected Dictionary<int, SelectPony> mPonys = new Dictionary<int, SelectPony>();
    /// <summary>
    /// Target Y rotation of the circle in degrees, kept within FixedAngle's range.
    /// </summary>
    protected float mCurrentAngle;
    /// <summary>
    /// Cleared on touch begin and set by OnPonyMoving, so OnTouchPonyEnd can tell a drag from a
    /// tap.
    /// </summary>
    protected bool mIsMoved = false;
    protected SelectPonyInfo mSelectPonyInfo;

    protected UISprite mSoundSpr;
    protected UIButton mSoundBtn;

    protected JumpyNumber mGemCount;

    protected override void SuperAwake()
    {
        base.SuperAwake();
        // The callback is a static event; SuperDestroy removes this handler so it does not outlive
        // the scene.
        WJUtils.OnOfferwallCallback += OnOfferwallReward;
    }

    protected override void SuperStart()
    {
        // Order matters: the key is resolved before SelectPonyInfo is generated with it,
        // mObjectCircle exists before the ponies, coming-soon slot and start angle are set up, and
        // the sound button is found before its sprite is reset.
        base.SuperStart();
        InitSelectPonyKey();
        InitPonyInfo();
        InitObjectCircle();
        InitPonys();
        InitComingSoon();
        InitPointAt();
        InitHudEvents();
        InitGemCountLabel();
        ResetSoundDisplay();
    }

    protected override void OnFinishLoading()
    {
        PlayEnterSound();
        base.OnFinishLoading();
        WJUtils.ShowMoreGameButton(-1, -1, 64, 64,"YOUR_APP_ID", "market://search?q=examplestudio&c=apps", '1', false);
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
        WJUtils.OnOfferwallCallback -= OnOfferwallReward;
    }

    protected void PlayEnterSound()
    {
        // Later visits play a reminder voice only while ponies are not purchased; the first visit
        // plays the intro and a follow-up 15 seconds later.
        if(sEnterSoundPlayed) {
            if(!Common.IsPonyPurchased()) {
                Common.PlaySoundEffect("Enter:Selet01");
            }
        } else {
            Common.PlaySoundEffect("Enter:intro02");
            Invoke("OnPlayNextSound", 15);
            sEnterSoundPlayed = true;
        }
    }

    protected void OnPlayNextSound()
    {
        if(!Common.IsPonyPurchased()) {
            Common.PlaySoundEffect("Enter:Selet01");
        } else {
            Common.PlaySoundEffect("Enter:Select");
        }
    }

    protected void InitGemCountLabel()
    {
        // Both the shown value and the target start at the stored count; later changes only assign
        // ResultValue.
        mGemCount = GameObject.Find("UI Root/Screen_TopRight/GemBox/GemCount").GetComponent<JumpyNumber>();
        mGemCount.SetCurValue(GameManager.Instance.QueryGemCount());
        mGemCount.ResultValue = GameManager.Instance.QueryGemCount();
    }

    protected void InitSelectPonyKey()
    {
        sSelectPonyKey = sSelectPonyKey == -1 ? GameManager.Instance.SelectPonyKey : sSelectPonyKey;
    }

    protected void InitHudEvents()
    {
        var go = GameObject.Find("UI Root");

        var btn = WJUtils.FindComponent<UIButton>(go, "ForParents");
        btn.onClick.Add(new EventDelegate(this, "OnClickForparents"));

        btn = WJUtils.FindComponent<UIButton>(go, "Sound");
        btn.onClick.Add(new EventDelegate(this, "OnClickSound"));

        btn = WJUtils.FindComponent<UIButton>(go, "Store");
        // Once everything is bought the store button is removed instead of wired.
        if(Common.IsInAppPurchased()) {
            Destroy(btn.gameObject);
        } else {
            btn.onClick.Add(new EventDelegate(this, "OnClickStore"));
        }

        btn = WJUtils.FindComponent<UIButton>(go, "Info");
        btn.onClick.Add(new EventDelegate(this, "OnClickInfo"));

        mSoundSpr = WJUtils.FindComponent<UISprite>(go, "Sound");
        mSoundBtn = WJUtils.FindComponent<UIButton>(go, "Sound");
    }

    protected void InitPonys()
    {
        mPonys.Clear();
        // Keys 1001 to 1004 match children of the circle named by the key; each one's Pony child
        // is swapped for a SelectPony.
        for(int key = 1001; key <= 1004; key++) {
            var obj = WJUtils.FindGameObjectByName(mObjectCircle.gameObject, key.ToString());
            obj = WJUtils.FindGameObjectByName(obj, "Pony");
            obj = SelectPony.Replace(key, obj).gameObject;
            mPonys.Add(key, obj.GetComponent<SelectPony>());

            // The trigger collider gives the pony a touch area, and the DragObject reports touches
            // without moving the pony.
            var col = obj.AddComponent<BoxCollider>();
            col.center = new Vector3(0, 0.55f, 0);
            col.size = new Vector3(1.45f, 1.5f, 1.0f);
            col.isTrigger = true;
            var drag = obj.AddComponent<DragObject>();
            drag.NoTouchEffect = true;
            drag.CanDragMove = false;
            drag.TouchIncreaseZorder = 0;
            drag.OnTouchBegin += OnTouchPonyBegin;
            drag.OnTouchEnd += OnTouchPonyEnd;
            drag.OnMoving += OnPonyMoving;
            // Tag is the slot index 0 to 3, which Tag2Angle and Tag2PonyKey turn into an angle and
            // a key.
            drag.Tag = key - 1001;

            // The gem lock gets the same handlers and tag; OnTouchPonyEnd tells it apart because
            // it has no SelectPony component and treats a tap on it as a gem unlock.
            drag = mPonys[key].GemLock.AddComponent<DragObject>();
            drag.CanDragMove = false;
            drag.TouchIncreaseZorder = 0;
            drag.TouchEffectPositionBy = Vector3.zero;
            drag.TouchEffectRotationBy = Vector3.zero;
            drag.TouchEffectScaleBy = Vector3.one * 0.03f;
            drag.OnTouchBegin += OnTouchPonyBegin;
            drag.OnTouchEnd += OnTouchPonyEnd;
            drag.OnMoving += OnPonyMoving;
            drag.Tag = key - 1001;
        }
    }

    protected void InitComingSoon()
    {
        // Coming-soon keeps its existing DragObject and tag; only the handlers are added, so
        // dragging on it turns the circle like on a pony.
        var go = WJUtils.FindGameObjectByName(mObjectCircle.gameObject, "ComingSoon");
        var drag = go.GetComponent<DragObject>();
        drag.OnTouchBegin += OnTouchPonyBegin;
        drag.OnTouchEnd += OnTouchPonyEnd;
        drag.OnMoving += OnPonyMoving;
    }

    protected void InitPointAt()
    {
        // Starts facing the saved pony's slot; an unknown key faces slot 4.
        mCurrentAngle = Tag2Angle(PonyKey2Tag(sSelectPonyKey));
        mObjectCircle.transform.localRotation = Quaternion.Euler(0, mCurrentAngle, 0);
        ChoosePony(sSelectPonyKey);
    }

    protected void InitPonyInfo()
    {
        // Generated with the saved key; its callback passes the sender's PonyKey to OnSelectPony.
        mSelectPonyInfo = SelectPonyInfo.Generate(sSelectPonyKey, (sender) => {
            OnSelectPony(sender.PonyKey);
        });
    }

    protected void InitObjectCircle()
    {
        mObjectCircle = GameObject.Find("Art/Root").GetComponent<ObjectCircle>();
    }

    protected void ChoosePony(int key)
    {
        // Clears every highlight, then marks the pony of mSelectPonyInfo.PonyKey, which is either
        // -1 for none or one of 1001 to 1004.
        foreach(var v in mPonys) {
            v.Value.HaveBeenSelected = false;
        }

        if(mSelectPonyInfo.PonyKey != -1) {
            mPonys[mSelectPonyInfo.PonyKey].HaveBeenSelected = true;
        }
    }

    protected void ResetSoundDisplay()
    {
        mSoundBtn.normalSprite = WJSound2D.Mute ? "but_mic_c" : "but_mic_o";
        mSoundSpr.spriteName = mSoundBtn.normalSprite;
    }

    protected float FixedAngle(float angle)
    {
        // Lets the circle turn a fifth of a slot past slot 0 and past slot 4, the last one; with
        // an interval of 72 the range is -14.4 to 302.4 degrees.
        return Mathf.Clamp(angle, -mObjectCircle.AngleInterval * 0.2f, mObjectCircle.AngleInterval * 4.2f);
    }

    protected int Tag2Angle(int tag)
    {
        return (int)(tag * mObjectCircle.AngleInterval);
    }

    protected int PonyKey2Tag(int key)
    {
        // Any key outside 1001 to 1004 maps to slot 4, the one after the ponies.
        int tag = 4;
        switch(key) {
        case 1001:
        case 1002:
        case 1003:
        case 1004:
            tag = key - 1001;
            break;
        default:
            break;
        }
        return tag;
    }

    protected int Tag2PonyKey(int tag)
    {
        // Slot 4 and any other tag give -1, meaning no pony.
        int key = -1;
        switch(tag) {
        case 0:
        case 1:
        case 2:
        case 3:
            key = 1001 + tag;
            break;
        default:
            break;
        }
        return key;
    }

    protected int Angle2Tag(float angle)
    {
        angle = FixedAngle(angle);
        // Rounds to the nearest slot: with interval 72, angle 100 gives (100 + 36) / 72 = 1 and
        // 300 gives 336 / 72 = 4. The clamp keeps the sum positive, so the integer division never
        // rounds a negative value.
        return (int)(angle + mObjectCircle.AngleInterval / 2) / (int)mObjectCircle.AngleInterval;
    }

    protected void Move2Angle(float angle, float duration, float delay = 0)
    {
        // Stops the running rotation first so each drag update replaces the previous tween.
        DOTween.Kill(mObjectCircle.transform);
        mObjectCircle.transform.DOLocalRotate(new Vector3(0, angle, 0), duration).SetDelay(delay).SetEase(Ease.Linear);
    }

    protected void OnSelectPony(int key, bool isGemLock = false)
    {
        // -1 is the coming-soon slot or no focus, so there is nothing to select.
        if(key == -1) {
            return;
        }

        var template = PonyTemplate.Tem(key.ToString());

        // Gem path: confirm and pay if the count suffices, otherwise show a not-enough message;
        // either way the pony is not entered.
        if(isGemLock) {
            if(GameManager.Instance.QueryGemCount() >= template.GemUnlockCount) {
                var dlg = MessageBox.Popup(StringsTemplate.Tem("1022").text, (int)MessageBox.MessageBoxStyle.YesNo, ((MessageBox.MessageBoxResult TYPE) => {
                    if(TYPE == MessageBox.MessageBoxResult.Yes) {
                        // On Yes the gems are spent, the label animates to the new total with a
                        // red flyout, and OnNotityPurchased refreshes the lock state.
                        GameManager.Instance.MinusGemCount(template.GemUnlockCount);
                        Common.SetPonyGemPurchased(key.ToString());
                        mGemCount.ResultValue = GameManager.Instance.QueryGemCount();
                        LabelFadeInout.ShowFlyout(mGemCount.transform, Vector3.zero, "-" + template.GemUnlockCount, new Vector3(0, -64, 0), Color.red, 0.6f, 32);
                        OnNotityPurchased();
                    }
                }), "UI/Game/Prefabs/MessageBoxHorse");
                // The dialog's Price label shows the unlock cost.
                WJUtils.FindGameObjectByNameInAllChildren(dlg.gameObject, "Price").GetComponent<UILabel>().text = template.GemUnlockCount.ToString();
            } else {
                MessageBox.Popup(StringsTemplate.Tem("1023").text, (int)MessageBox.MessageBoxStyle.OK, null, "UI/Game/Prefabs/MessageBox");
            }
            return;
        }

        Common.PlaySoundEffectOneShot("Common:007");
        // A locked pony needs either the pony purchase or its own gem unlock; otherwise the pony
        // store opens.
        if(template.IsLocked && !Common.IsPonyPurchased() && !Common.IsPonyGemPurchased(key.ToString())) {
            Store.ShowMiniStore(Store.StoreType.Pony);
        } else {
            GameManager.Instance.SelectPonyKey = key;
            mPonys[key].TouchMe();
            // Touch is turned off for the one-second wait before the main scene loads.
            SetSceneTouchEnable(false);
            WJUtils.HideMoreGameButton();

            HideAds ();

            Invoke("OnGotoMainScene", 1U);
        }
    }

    protected void OnGotoMainScene()
    {
        WJUtils.ShowChartboostOnPlayButton(true);
        // Cleared so the next visit starts from GameManager's stored key, which OnSelectPony has
        // just set.
        sSelectPonyKey = -1;
        GotoScene(PageNumber.Main.ToString(), "LoadingScene");
    }

    protected bool OnTouchPonyBegin(DragObject sender)
    {
        mIsMoved = false;
        return false;
    }

    protected bool OnPonyMoving(DragObject sender, Vector2 delta)
    {
        mIsMoved = true;
        // A horizontal drag of 480 units turns the circle one slot, and dragging right lowers the
        // angle: delta.x 48 with interval 72 subtracts 7.2 degrees.
        mCurrentAngle -= delta.x * mObjectCircle.AngleInterval / 480.0f;
        mCurrentAngle = FixedAngle(mCurrentAngle);
        // Focus follows the nearest slot while dragging, and the circle eases there in 0.15 s.
        mSelectPonyInfo.PonyKey = Tag2PonyKey(Angle2Tag(mCurrentAngle));
        ChoosePony(mSelectPonyInfo.PonyKey);
        Move2Angle(mCurrentAngle, 0.15f);
        return false;
    }

    protected bool OnTouchPonyEnd(DragObject sender)
    {
        // After a drag the circle snaps to the nearest slot.
        if(mIsMoved) {
            mCurrentAngle = Tag2Angle(Angle2Tag(FixedAngle(mCurrentAngle)));
            mSelectPonyInfo.PonyKey = Tag2PonyKey(Angle2Tag(mCurrentAngle));

        } else {
            // A tap on the slot already in focus selects it; a tap on another slot only turns the
            // circle there.
            if(mSelectPonyInfo.PonyKey != -1 && mSelectPonyInfo.PonyKey == Tag2PonyKey(sender.Tag)) {
                OnSelectPony(mSelectPonyInfo.PonyKey, sender.GetComponent<SelectPony>() == null);
            }
            mSelectPonyInfo.PonyKey = Tag2PonyKey(sender.Tag);
            mCurrentAngle = Tag2Angle(sender.Tag);
        }
        Move2Angle(mCurrentAngle, 0.3f);
        ChoosePony(mSelectPonyInfo.PonyKey);
        return false;
    }

    private void OnClickSound()
    {
        WJSound2D.Mute = !WJSound2D.Mute;
        ResetSoundDisplay();
    }

    private void OnClickForparents()
    {
        WJUtils.ShowForParentDialog("YOUR_APP_ID", "http://studio.example/for_parents.html");
    }

    private void OnClickInfo()
    {
        InfoDialog.ShowDialog();
    }

    private void OnClickStore()
    {
        Store.ShowMainStore();
    }

    private void OnOfferwallReward(int gemCount)
    {
        // Offerwall gems are added, and the label counts up with a green +N flyout.
        GameManager.Instance.AddGemCount(gemCount);
        mGemCount.ResultValue = GameManager.Instance.QueryGemCount();
        LabelFadeInout.ShowFlyout(mGemCount.transform, Vector3.zero, "+" + gemCount, new Vector3(0, 64, 0), Color.green, 0.6f, 32);
    }

    protected override PageNumber GetPageNum()
    {
        return PageNumber.Select;
    }

    protected override void OnNotityPurchased()
    {
        base.OnNotityPurchased();

        // After the full purchase the store button loses its handlers, slides 128 units down and
        // is destroyed when the slide ends.
        if(Common.IsInAppPurchased()) {
            var btn = WJUtils.FindComponent<UIButton>(GameObject.Find("UI Root"), "Store");
            btn.onClick.Clear();
            btn.transform.DOLocalMove(Vector3.down * 128, 0.6f).SetEase(Ease.InBack).SetRelative().OnComplete(() => {
                Destroy(btn.gameObject);
            });
        }

        // mSelectPonyInfo is marked dirty and every pony is asked to unlock.
        mSelectPonyInfo.Dirty();

        foreach(var v in mPonys) {
            v.Value.Unlock();
        }
    }
}
