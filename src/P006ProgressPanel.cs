/*
 * Shows three progress bars under Screen_Top, taken from prefab children Game1 to Game3. Init
 * finds each bar's Front sprite and empties it. Show and Hide slide the panel between y = 150 and
 * y = -50. Bar 1 fills on a fixed timer. Bars 2 and 3 advance in steps: each call raises a target
 * by 1/sHeapTime or 1/sFlyTime and then grows the fill toward it with InvokeRepeating.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System.Collections.Generic;

public class P006ProgressPanel : MonoBehaviour {

    public List<UISprite> FrontSpr;

    private float mCFrontValue01 = 0;
    private float mCFrontValue02 = 0;
    private float mCFrontValue03 = 0;

    public int sFlyTime = 4;
    public int sHeapTime = 6;
    public int sJumpTime = 8;

	public static P006ProgressPanel Generate()
	{
        GameObject obj = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P006/006GameProgressPanel", GameObject.Find("Screen_Top"), true);
		obj.transform.localPosition = new Vector3(0, 150, 0);
		return obj.AddComponent<P006ProgressPanel>();
	}

    public void Init()
    {
        FrontSpr = new List<UISprite>();
        for (int i = 1; i <= 3; ++i)
        {
            FrontSpr.Add(WJUtils.FindGameObjectByNameInAllChildren(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Game" + i), "Front").GetComponent<UISprite>());
            FrontSpr[i - 1].fillAmount = 0;
        }
    }

    public void AddGame01Progress()
    {
        InvokeRepeating("AddGame01FrontValue", 1, 0.1f);
    }

    protected void AddGame01FrontValue()
    {
        // Each 0.1 s tick adds 0.1, and dividing by 30 fills the bar in about 30 s (300 ticks),
        // starting 1 s after AddGame01Progress.
        mCFrontValue01 += 0.1f;
        FrontSpr[0].fillAmount = mCFrontValue01 / 30;
        if (FrontSpr[0].fillAmount >= 1)
        {
            CancelInvoke("AddGame01FrontValue");
        }
    }
    public void AddGame02Progress()
    {
        // Cancelling first means repeated calls restart a single ticker instead of running two.
        CancelInvoke("AddGame02FrontValue");
        InvokeRepeating("AddGame02FrontValue", 0, 0.01f);
        // With sHeapTime = 6, each call raises the target by about 0.167. At 0.001 per 0.01 s, one
        // step takes roughly 1.67 s.
        mCFrontValue02 += 1.0f / sHeapTime;
    }

    protected void AddGame02FrontValue()
    {
        // The 0.001 increment below still runs on the tick that cancels, so the fill ends slightly
        // above its target.
        if (FrontSpr[1].fillAmount > mCFrontValue02)
        {
            CancelInvoke("AddGame02FrontValue");
        }
        FrontSpr[1].fillAmount += 0.001f;
    }

    public void AddGame03Progress()
    {
        CancelInvoke("AddGame03FrontValue");
        InvokeRepeating("AddGame03FrontValue", 0, 0.01f);
        // With sFlyTime = 4, each call raises the target by 0.25, so four calls fill bar 3.
        mCFrontValue03 += 1.0f / sFlyTime;
    }

    protected void AddGame03FrontValue()
    {
        if (FrontSpr[2].fillAmount > mCFrontValue03)
        {
            CancelInvoke("AddGame03FrontValue");
        }
        FrontSpr[2].fillAmount += 0.001f;
    }

    public void Show(TweenDelegate.TweenCallback call)
    {
        HOTween.Kill(gameObject.transform);
        TweenParms tParm = new TweenParms();
        tParm.Prop("localPosition", new Vector3(0, -50, 0));
        tParm.Ease(EaseType.EaseOutBack);
        tParm.OnComplete(call);
        HOTween.To(gameObject.transform, 0.5f, tParm);
    }

    public void Hide()
    {
        HOTween.Kill(gameObject.transform);
        TweenParms tParm = new TweenParms();
        tParm.Prop("localPosition", new Vector3(0, 150, 0));
        tParm.Ease(EaseType.EaseOutBack);
        tParm.OnComplete(()=> { });
        HOTween.To(gameObject.transform, 0.5f, tParm);
    }
}
