/*
 * A Pony on the selection screen that shows whether it is locked. On Awake it plays a locked or
 * idle animation; when the pony is usable, it also removes the parent's Dog_Lock object and shows
 * the shadow. It also places a gem-lock marker that shows the unlock price. Finished animations
 * chain idle into random choose animations once the pony is selected, and Unlock plays a wake-up
 * animation after a purchase.
 */
using UnityEngine;

public class SelectPony : Pony {
    public bool HaveBeenSelected = false;
    public GameObject GemLock = null;
    public static SelectPony Replace(int key, GameObject go) {
        return Pony.Replace<SelectPony>(key, go);
    }


    protected PonyTemplate mTemplate;
    protected override void SuperAwake() {
        base.SuperAwake();

        OnAnimationCompletedWithName += OnPonyAnimationCompleted;

        mTemplate = PonyTemplate.Tem(Key.ToString());
        if (mTemplate.IsLocked && !Common.IsPonyPurchased()) {
            if (!Common.IsPonyGemPurchased(Key.ToString())) {
                PlayAnimation("lock_idle", WrapMode.Loop, 0);
            } else {
                PlayAnimation("idle", WrapMode.Loop, 0);
                transform.localPosition = Vector3.zero;
                Object.Destroy(WJUtils.FindGameObjectByName(transform.parent.gameObject, "Dog_Lock"));
                ShowShadow();
            }
        } else {
            PlayAnimation("idle", WrapMode.Loop, 0);
            transform.localPosition = Vector3.zero;
            Object.Destroy(WJUtils.FindGameObjectByName(transform.parent.gameObject, "Dog_Lock"));
            ShowShadow();
        }
        GemLock = WJUtils.InstantiatePrefab("Entities/Items/Prefab/GemLock", gameObject, true);
        GemLock = GemLock.transform.GetChild(0).gameObject;
        GemLock.GetComponentInChildren<TextMesh>().text = mTemplate.GemUnlockCount.ToString();
        ResetGemLock();
    }
    protected void ResetGemLock() {
        // A pony counts as locked only if its template is locked, the full purchase is missing and
        // its own gem unlock is missing, which is the same test SuperAwake uses.
        GemLock.SetActive(mTemplate.IsLocked && !Common.IsPonyPurchased() && !Common.IsPonyGemPurchased(Key.ToString()));
    }
    protected void OnPonyAnimationCompleted(string name, Entity sender, int loopTimes) {
        if (name == "idle") {
            if (loopTimes >= 1 && HaveBeenSelected) {
                // Integer Random.Range excludes the upper bound, so this picks one of
                // choose_idle01 to choose_idle03.
                PlayAnimation("choose_idle0" + Random.Range(1, 4).ToString(), WrapMode.Loop, 0.3f);
            }
        } else if (name == "lock_idle") {

        } else {
            PlayAnimation("idle", WrapMode.Loop, 0.3f);
        }
    }
    public void Unlock() {
        if (IsPlaying("lock_idle")) {
            if (Common.IsPonyPurchased() || Common.IsPonyGemPurchased(Key.ToString())) {
                PlayAnimation("sleep_trB", WrapMode.Once, 0.15f);
            }
        }
        ResetGemLock();
    }

    public void TouchMe() {
        if (!IsPlaying("choose_ok")) {
            PlayAnimation("choose_ok", WrapMode.Loop, 0.3f);
        }
    }
}
