/*
 * Plays a two-panel page transition over the UI: left and right panels slide in from 2000 units
 * off screen and fade in, the callback runs when they meet, then they slide on past each other and
 * fade out before the object destroys itself. Show creates the prefab under UI Root and sets
 * timing before Start reads it.
 */
using UnityEngine;
using HOTween = Holoville.HOTween.HOTween;

public class SwitchPage : MonoBehaviour
{
    public ED_Void OnFinishSwitch;
    public float Duration = 1.0f;
    public float Delay = 0;

    protected UIWidget mLeftPage;
    protected UIWidget mRightPage;

    public static void Show(ED_Void onFinishSwitch, float duration = 1.0f, float delay = 0)
    {
        // Fields are set right after instantiation and before Start runs, so Start sees the given
        // duration and delay.
        var go = WJUtils.InstantiatePrefab("UI/Game/Prefabs/SwitchPage", GameObject.Find("UI Root"), true);
        var page = go.GetComponent<SwitchPage>();
        page.Delay = delay;
        page.Duration = duration;
        page.OnFinishSwitch += onFinishSwitch;
    }

    private void Start()
    {
        mLeftPage = WJUtils.FindComponent<UIWidget>(this.gameObject, "Left");
        mRightPage = WJUtils.FindComponent<UIWidget>(this.gameObject, "Right");

        float X = 2000.0f;
        mLeftPage.transform.localPosition = Vector3.left * X;
        mRightPage.transform.localPosition = Vector3.right * X;
        mLeftPage.alpha = 0;
        mRightPage.alpha = 0;

        HOTween.To (mLeftPage.transform, Duration, "localPosition", Vector3.zero, false, Holoville.HOTween.EaseType.Linear, Delay);
        HOTween.To (mRightPage.transform, Duration, "localPosition", Vector3.zero, false, Holoville.HOTween.EaseType.Linear, Delay);

        // Alpha reaches 1 at 80% of the slide.
        HOTween.To (mLeftPage, Duration * 0.8f, "alpha", 1, false, Holoville.HOTween.EaseType.Linear, Delay);
        HOTween.To (mRightPage, Duration * 0.8f, "alpha", 1, false, Holoville.HOTween.EaseType.Linear, Delay);

        Invoke("OnShowed", Duration + Delay);
    }

    protected void OnShowed()
    {
        // The callback fires once the panels cover the screen.
        if(OnFinishSwitch != null) {
            OnFinishSwitch();
        }

        float X = 2000.0f;
        // Each panel continues to the opposite side; the fade waits 0.2 × Duration and ends
        // together with the slide.
        HOTween.To (mLeftPage.transform, Duration, "localPosition", Vector3.right * X, false, Holoville.HOTween.EaseType.Linear, 0.0f);
        HOTween.To (mRightPage.transform, Duration, "localPosition", Vector3.left * X, false, Holoville.HOTween.EaseType.Linear, 0.0f);
        HOTween.To(mLeftPage, Duration * 0.8f, "alpha", 0, false, Holoville.HOTween.EaseType.Linear, Duration * 0.2f);
        HOTween.To(mRightPage, Duration * 0.8f, "alpha", 0, false, Holoville.HOTween.EaseType.Linear, Duration * 0.2f);

        Destroy(this.gameObject, Duration + 0.1f);
        // The mask's collider is switched off so input passes through during the exit.
        WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "EventMask").collider.enabled = false;
    }
}
