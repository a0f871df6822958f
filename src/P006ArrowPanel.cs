/*
 * Builds and animates a panel under Screen_Bottom that slides up and down and holds a sprite named
 * ArrowPlane_A whose alpha fades in and out. Generate instantiates the prefab and adds this
 * component. Init must run before ShowTarget or HideTarget, because it looks up mTargetSpr and
 * sets its alpha to 0. Show and Hide tween localPosition over 0.5 s with HOTween, and only Show
 * passes completion back through the caller's callback.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class P006ArrowPanel : MonoBehaviour  {

    public GameObject ArrowRoot;
    public UISprite mTargetSpr;

	public static P006ArrowPanel Generate()
	{
		GameObject obj = WJUtils.InstantiatePrefab( "UI/Game/Prefabs/P006/P006ArrowPanel", GameObject.Find("Screen_Bottom"), true );
		// Starts off-screen below, where Hide puts it back (y = -120); Show slides it to y = 100.
		obj.transform.localPosition = new Vector3(0, -120, 0);
		return obj.AddComponent<P006ArrowPanel>();
	}

    public void Init()
    {
        mTargetSpr = WJUtils.FindGameObjectByNameInAllChildren( gameObject, "ArrowPlane_A" ).GetComponent<UISprite>();
        mTargetSpr.alpha = 0;
    }

    public void Show(TweenDelegate.TweenCallback call)
    {
        TweenParms tParm = new TweenParms();
        tParm.Prop("localPosition", new Vector3(0, 100, 0));
        tParm.Ease(EaseType.EaseOutBack);
        tParm.OnComplete(call);
        // No HOTween.Kill comes first here, unlike the other panels, so a Hide tween still running
        // on the same transform is not stopped before this one starts.
        HOTween.To(gameObject.transform, 0.5f, tParm);
    }

    public void Hide()
    {
        TweenParms tParm = new TweenParms();
        tParm.Prop("localPosition", new Vector3(0, -120, 0));
        tParm.Ease(EaseType.EaseOutBack);
        tParm.OnComplete(()=> { });
        HOTween.To(gameObject.transform, 0.5f, tParm);
    }

    public void ShowTarget()
    {
        TweenParms tParm = new TweenParms();
        tParm.Prop("alpha", 1);
        // EaseOutBack overshoots its end value before settling, so the tweened alpha briefly
        // passes 1 on the way in and 0 on the way out.
        tParm.Ease(EaseType.EaseOutBack);
        tParm.OnComplete(() => { });
        HOTween.To(mTargetSpr, 0.35f, tParm);
    }

    public void HideTarget()
    {
        TweenParms tParm = new TweenParms();
        tParm.Prop("alpha", 0);
        tParm.Ease(EaseType.EaseOutBack);
        tParm.OnComplete(() => { });
        HOTween.To(mTargetSpr, 0.35f, tParm);
    }
}
