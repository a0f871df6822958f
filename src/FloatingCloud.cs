/*
 * Moves one cloud between a start and an end point and fades it as a value goes from 1 to 0. Init
 * must run before Lerp.
 */
using UnityEngine;
using DG.Tweening;

public class FloatingCloud
{
    protected Vector3 mStartPos;
    protected Vector3 mEndPos;
    protected GameObject mCloudRoot;
    protected UITexture mCloudTexture;

    public void Init(int index)
    {
        mCloudRoot = GameObject.Find("UI Root/Cloud/Cloud" + index);
        mStartPos = mCloudRoot.transform.localPosition;
        mEndPos = GameObject.Find("UI Root/Cloud/CloudEnd" + index).transform.localPosition;
        mCloudTexture = mCloudRoot.transform.GetChild(0).GetComponent<UITexture>();
    }

    public void Lerp(float v)
    {
        mCloudRoot.transform.DOKill();
        // v = 1 leaves the cloud at its start, fully shown; v = 0.25 moves it 75% of the way to
        // its end at alpha 0.25. Earlier tweens are killed so each call aims the cloud at the new
        // target.
        mCloudRoot.transform.DOLocalMove(Vector3.Lerp(mStartPos, mEndPos, 1 - v), 0.15f).SetEase(Ease.Linear);
        DOTween.Kill(mCloudTexture);
        DOTween.To(() => { return mCloudTexture.alpha; }, (a) => mCloudTexture.alpha = a, v, 0.15f).SetEase(Ease.Linear).SetId(mCloudTexture);
    }
}
