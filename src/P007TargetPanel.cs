/*
 * A top-of-screen panel that slides in and out and shows a running candy count. Generate
 * instantiates the prefab under Screen_Top, parked above view at y 100, and attaches the
 * component. Init must run before PlusCount, because it looks up the JumpyNumber label that
 * PlusCount writes to. Show and Hide tween the panel between y -60 and y 100.
 */
using UnityEngine;
using Holoville.HOTween;

public class P007TargetPanel : MonoBehaviour
{
    protected JumpyNumber mCandyLable;
    protected int mCount;

    public static P007TargetPanel Generate()
    {
        GameObject tGo = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P007/P007TargetPanel", GameObject.Find("Screen_Top"), true);
        tGo.transform.localPosition = new Vector3(0, 100, 0);
        return tGo.AddComponent<P007TargetPanel>();
    }

    public void Init()
    {
        mCandyLable = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CountLabel01").GetComponent<JumpyNumber>();
    }

    public void Show()
    {
        HOTween.Kill(this.gameObject.transform);
        TweenParms tParms = new TweenParms();
        tParms.Prop("localPosition", new Vector3(0, -60, 0));
        tParms.Ease(EaseType.EaseOutBack);
        HOTween.To(this.gameObject.transform, 0.5f, tParms);
    }

    public void Hide()
    {
        HOTween.Kill(this.gameObject.transform);
        TweenParms tParms = new TweenParms();
        tParms.Prop("localPosition", new Vector3(0, 100, 0));
        tParms.Ease(EaseType.EaseOutBack);
        HOTween.To(this.gameObject.transform, 0.5f, tParms);
    }

    public void PlusCount(int count, Color color)
    {
        LabelFadeInout.ShowFlyout(mCandyLable.transform, Vector3.zero, "+" + count.ToString(), Vector3.up * 60, color, 0.8f, 32);
        // The count keeps adding with no cap: for example, +3 then +2 sets the label's target
        // value to 5.
        mCount += count;
        mCandyLable.ResultValue = mCount;
    }
}
