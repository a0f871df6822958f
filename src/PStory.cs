/*
 * Plays a story cutscene: it swaps the placeholder Pony object for the selected pony, changes the
 * music and goes to NextPage when the animation finishes or the player taps a full-screen mask.
 * mIsDoGoNextScene limits this to a single scene load, even if both triggers fire.
 */
using UnityEngine;

/**
 * 演出场景
 */
public class PStory : MonoBehaviour
{
	protected DragObject mEventMask;
	public PageNumber NextPage = PageNumber.P007;
	protected bool mIsDoGoNextScene = false;

	private void Awake ()
	{
	}

	private void Start ()
	{
		InitPony ();
		AutoInitEventMask ();
		// The event is static, so OnDestroy must unsubscribe or a destroyed story would still be
		// called.
		AniEventReceiver.OnFinish += GotoNextScene;

		//进入剧情演出，更换背景音乐
		WJSound2D.PlayBackgroundMusic ("Audio/" + SoundTemplate.Tem ("BGM:002").Name);
		Common.PlaySoundEffect ("Ambient:P007Story");
	}

	void OnDestroy ()
	{
		WJSound2D.StopAllEffect ();
		AniEventReceiver.OnFinish -= GotoNextScene;
	}

	private void InitPony ()
	{
		GameObject obj = GameObject.Find ("Pony");
		Pony pony = Pony.Create (Singleton<GameManager>.Instance.SelectPonyKey, obj);
		pony.transform.parent = obj.transform.parent;
		AniEventReceiver[] receivers = AniEventReceiver.Query ("Art");
		for (int i = 0; i < receivers.Length; i++) {
			// Animation events are redirected to the new pony before the placeholder is destroyed.
			if (receivers [i].BehaviourTarget == obj) {
				receivers [i].BehaviourTarget = pony.gameObject;
			}
		}
		Destroy (obj);
	}

	/**
	 * 点击可跳过
	 **/
	protected void AutoInitEventMask ()
	{
		UIWidget widget = NGUITools.AddChild<UIWidget> (GameObject.Find ("UI Root"));
		// The oversized collider catches taps anywhere, and depth 999 keeps the mask above other
		// widgets.
		widget.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (9999, 9999);
		widget.depth = 999;
		widget.name = "Story Event Mask";
		mEventMask = widget.gameObject.AddComponent<DragObject> ();
		mEventMask.CanDragMove = false;
		mEventMask.NoTouchEffect = true;
		mEventMask.OnTouchBegin += OnTouchSkip;
	}

	/**
	 * 点击跳过
	 **/
	protected bool OnTouchSkip (DragObject sender)
	{
		// Taps made during a load are ignored and report that they were not handled.
		if (PBase.IsLoading) {
			return false;
		}
		sender.RemoveEventFocus ();
		GotoNextScene ();
		return true;
	}

	/**
	 * 跳转下一个场景
	 **/
	protected void GotoNextScene ()
	{
		if (!mIsDoGoNextScene) {
			LoadingScene.GotoScene (NextPage.ToString ());
		}
		mIsDoGoNextScene = true;
	}

}
