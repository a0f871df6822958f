/*
 * A collectible gem that grows into view and removes itself after the template's Duration if
 * nobody touches it. On contact it spins, flies toward the pony and shrinks before paying out.
 * OnGetRewards is the overridable payout, run one second after contact.
 */
using UnityEngine;
using DG.Tweening;

public class GemTrigger : MainTrigger
{
    protected float mSpeed;
    protected bool mIsGetRewards;

    public static GemTrigger Create(string key, GameObject parent, MainScene main, ED_Void onLeave)
    {
        return MainTrigger.Create<GemTrigger>(key, parent, main, onLeave);
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        // OnTrigger cancels this, so the timeout fires only for gems that are never touched.
        Invoke("OnAutoRemove", Template.Duration);
        Common.PlaySoundEffect("Main:019");
    }

    protected override void OnTrigger(Collision collision)
    {
        base.OnTrigger(collision);
        // The shrink starts at 0.7 s and ends at 1 s, just as the 720° spin finishes and the
        // payout runs.
        transform.DOScale(0f, 0.3f).SetEase(Ease.Linear).SetDelay(0.7f);
        transform.DORotate(new Vector3(0, 720f, 0), 1f, RotateMode.Fast).SetEase(Ease.Linear).SetRelative(true);
        LeaveMap();
        Destroy(gameObject, 2f);
        Invoke("OnGetRewards", 1f);
        mIsGetRewards = true;
        Common.PlaySoundEffect("Main:018");
        CancelInvoke("OnAutoRemove");
    }

    private void Update()
    {
        if (mIsGetRewards)
        {
            // mSpeed is the Lerp factor and grows by 0.2 per second, so the gem closes in ever
            // faster. After 0.5 s it covers a tenth of the remaining gap per frame, aiming 0.3
            // ahead of the pony and 1.7 above it.
            mSpeed += Time.deltaTime * 0.2f;
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, Main.PData.MainPony.transform.position + Main.PData.MainPony.transform.forward * 0.3f + new Vector3(0, 1.7f, 0), mSpeed);
        }
    }

    private void OnAutoRemove()
    {
        // The collider and body are removed first so the gem cannot be collected while it shrinks.
        if (collider != null)
        {
            Destroy(collider);
        }
        if (rigidbody != null)
        {
            Destroy(rigidbody);
        }
        LeaveMap();
        mIsGetRewards = false;
        transform.DOScale(0f, 0.3f).SetEase(Ease.Linear).OnComplete(delegate(){
            Destroy(gameObject);
        });
    }

    // 宝石
    protected virtual void OnGetRewards()
    {
        OnGetGem();
    }

    protected void OnGetGem()
    {
        RewardsGetEffect.Show(3, gameObject, Main.PData.PonyInfoBox.GetGemIconPos(), delegate(int GEM)
        {
            Main.PData.PonyInfoBox.AddGem(GEM, false);
        }, RewardsGetEffect.RewardsType.Gem, -1);
    }
}
