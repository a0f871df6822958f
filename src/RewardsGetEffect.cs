/*
 * Spawns a reward badge that flies from a start point to a destination and then reports its count
 * through a callback. The static Show methods pick a prefab and sound by type, set the count,
 * destination and start position, and begin at zero scale. Start pops the badge in, moves it after
 * 0.75 seconds, and on arrival plays particles, fades out, raises OnFinished and destroys itself
 * one second later. A zero count creates nothing and calls back with 0.
 */
using UnityEngine;
using Holoville.HOTween;

public class RewardsGetEffect : MonoBehaviour {

    public enum RewardsType {
        Exp,
        Gem,
        Time,
        Dress,
        Build
    }

    public int RewardsCount;

    public Vector3 DestPos = Vector3.zero;

    protected UISprite mIcon;

    protected UITweener mTrail;

    protected UILabel mNum;

    protected ParticleSystem mPsEffect;

    public event ED_Void_I OnFinished;

    public static void Show(int count , GameObject startTarget , Vector3 despos , ED_Void_I callback , RewardsType type = RewardsType.Exp , int rewardsId = -1) {
        // Projects a point 0.5 units above the target through the main camera to the screen,
        // zeroes z, then maps it back through the UI camera so the badge starts over the object.
        Vector3 pos = Camera.main.WorldToScreenPoint(startTarget.transform.position + Vector3.up * 0.5f);
        pos.z = 0;
        pos = UICamera.mainCamera.ScreenToWorldPoint(pos);
        Show(count , pos , despos , callback , type , rewardsId);
    }

    public static void Show(int count , Vector3 startpos , Vector3 despos , ED_Void_I callback , RewardsType type = RewardsType.Exp , int rewardsId = -1) {
        if(count == 0) {
            // A zero count spawns no object, but the callback still runs, with 0.
            if(callback != null)
                callback(0);
            return;
        }

        string prefabPath = string.Empty;
        switch(type) {
            case RewardsType.Exp:
            prefabPath = "UI/Game/Prefabs/Main/GetExp";
            Common.PlaySoundEffect("Main:007");
            break;
            case RewardsType.Gem:
            prefabPath = "UI/Game/Prefabs/Main/GetGem";
            Common.PlaySoundEffect("Main:008");
            break;
            // Time, Build and Dress rewards play no sound here.
            case RewardsType.Time:
            prefabPath = "UI/Game/Prefabs/P007/Tip_AddTime";
            break;
            case RewardsType.Build:
            prefabPath = "UI/Game/Prefabs/Main/GetBuilding";
            break;
            case RewardsType.Dress:
            prefabPath = "UI/Game/Prefabs/Main/GetDress";
            break;
        }

        RewardsGetEffect rewardsGetEffect = WJUtils.InstantiatePrefab(prefabPath , GameObject.Find("UI Root") , true).AddComponent<RewardsGetEffect>();
        rewardsGetEffect.OnFinished += callback;
        rewardsGetEffect.RewardsCount = count;
        rewardsGetEffect.DestPos = despos;
        rewardsGetEffect.transform.position = startpos;
        // Zero scale hides the badge until Start's pop-in tween.
        rewardsGetEffect.transform.localScale = Vector3.zero;

        // Only Build and Dress replace the icon, looked up by rewardsId; other types keep the
        // prefab's icon.
        if(type == RewardsType.Build) {
            WJUtils.FindComponent<UISprite>(rewardsGetEffect.gameObject , "EffectIcon").spriteName = BuildingTemplate.Tem(rewardsId.ToString()).Icon;
        }else if(type == RewardsType.Dress) {
            WJUtils.FindComponent<UISprite>(rewardsGetEffect.gameObject , "EffectIcon").spriteName = DressupTemplate.Tem(rewardsId.ToString()).Icon;
        }
    }

    void Start() {
        mIcon = WJUtils.FindComponent<UISprite>(gameObject , "EffectIcon");
        mTrail = WJUtils.FindComponent<UITweener>(gameObject , "Trail");
        mNum = WJUtils.FindComponent<UILabel>(gameObject , "Num");
        mPsEffect = WJUtils.FindGameObjectByNameInAllChildren(gameObject , "PS_Effect").particleSystem;

        // Show already returns on 0, so only a negative count reaches the empty-text branch.
        if(RewardsCount <= 0) {
            mNum.text = string.Empty;
        }else {
            mNum.text = "+" + RewardsCount.ToString();
        }

        // The pop-in takes 0.4 seconds; the move below starts after a 0.75 second delay and lasts
        // 0.6 seconds, so the badge arrives at about 1.35 seconds.
        HOTween.To(gameObject.transform , 0.4f , "localScale" , Vector3.one , false , EaseType.EaseOutBack , 0);
        TweenParms parms = new TweenParms();
        parms.Prop("position" , DestPos);
        parms.Ease(EaseType.Linear);
        parms.Delay(0.75f);
        parms.OnComplete(delegate() {
            if(mTrail) {
                Destroy(mTrail);
            }

            mPsEffect.Play(true);
            HOTween.To(mNum.transform , 0.4f , "localPosition" , mNum.transform.localPosition + Vector3.up * 65 , false , EaseType.Linear , 0f);
            HOTween.To(mNum , 0.6f , "alpha" , 0 , false , EaseType.Linear , 0);
            HOTween.To(mIcon , 0.5f , "alpha" , 0 , false , EaseType.Linear , 0);
            // The callback fires on arrival, before the fades finish. The object is destroyed one
            // second later, after the longest 0.6 second fade.
            if(OnFinished != null)
                OnFinished(RewardsCount);
            Destroy(gameObject , 1);
        });
        HOTween.To(gameObject.transform , 0.6f , parms);

        // A relative -360 degree spin on z, with the same 0.75 second delay and 0.6 second length
        // as the move, so the icon turns once during flight.
        HOTween.To(mIcon.transform , 0.6f , "localRotation" , new Vector3(0 , 0 , -360) , true , EaseType.Linear , 0.75f);
    }
}
