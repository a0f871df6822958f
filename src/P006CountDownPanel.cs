/*
 * Shows an elapsed-time label in the top-right corner that counts upward once per second while the
 * panel is visible. Show slides the panel from x = 50 to x = -225, and the repeating Tick starts
 * only after that slide ends. Hide stops ticking and slides the panel back. Pause makes Tick skip
 * without stopping the schedule, and PlusCount adds seconds with a floating "+n" label and a red
 * flash. Init must run before Duration is set, because the setter writes to mCountDownLable.
 */
using UnityEngine;
using Holoville.HOTween;
using DG.Tweening;
                 
public class P006CountDownPanel : MonoBehaviour {

    public UILabel mCountDownLable;
    
    protected int mDuration;
	public int Duration {
		get { return mDuration; }
		set { mDuration = value;
			  mCountDownLable.text = mDuration.ToString();}
	}
    
    public bool Pause { get; set; }

    public delegate void EventTimeOver();
    public event EventTimeOver OnTimeOver;

	public static P006CountDownPanel Generate()
	{
        GameObject obj = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P006/P006CountDownPanel", GameObject.Find("Screen_TopRight"), true);
		obj.transform.localPosition = new Vector3(50, 0, 0);
		return obj.AddComponent<P006CountDownPanel>();
	}

    public void Init()
    {
        mCountDownLable = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "time").GetComponent<UILabel>();
    }

    public void Show()
    {
        HOTween.Kill(gameObject.transform);
        TweenParms tParm = new TweenParms();
        tParm.Prop("localPosition", new Vector3(-225, 0, 0));
        tParm.Ease(EaseType.EaseOutBack);
        tParm.OnComplete(()=> {
            // Cancelling first keeps repeated Show calls from stacking Tick schedules. Stacked
            // schedules would advance the count by more than one per second.
            CancelInvoke("Tick");
            InvokeRepeating("Tick", 1, 1);
        });
        HOTween.To(gameObject.transform, 0.5f, tParm);
      
    }

    public void Hide()
    {
        CancelInvoke("Tick");
        HOTween.Kill(gameObject.transform);
        TweenParms tParm = new TweenParms();
        tParm.Prop("localPosition", new Vector3(50, 0, 0));
        tParm.Ease(EaseType.EaseOutBack);
        HOTween.To(gameObject.transform, 0.5f, tParm);
    }

    void Tick()
    {
        if (Pause)
            return;
        Duration++;
        mCountDownLable.text = Duration.ToString();
    }

    public void PlusCount(int count)
    {
        // The red "+n" flyout rises 60 units from the label's centre over 0.8 s, shown separately
        // from the label's own color flash below.
        LabelFadeInout.ShowFlyout(mCountDownLable.transform, Vector3.zero, "+" + count.ToString(), Vector3.up * 60, Color.red, 0.8f, 32);
        Duration += count;
        // Both color tweens use the label as their id, so this Kill also stops an earlier flash
        // that is still turning red or back to white. Without it, two tweens would drive the same
        // color.
        DOTween.Kill(mCountDownLable);
        DOTween.To(()=> mCountDownLable.color, color => mCountDownLable.color = color, Color.red, 0.3f).SetEase(Ease.Linear)
               .OnComplete(()=> {
               DOTween.To(()=> mCountDownLable.color, color => mCountDownLable.color = color, Color.white, 0.3f).SetEase(Ease.Linear).SetId(mCountDownLable);
             }).SetId(mCountDownLable); ;
    }
}
