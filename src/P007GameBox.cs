/*
 * Builds a bottom tray of five bows inside a clipped scroll view and turns touches on them into
 * one OnItemSelected event. Each bow is a DragObject that cannot be dragged itself. A tap with no
 * movement selects it, and so does a swipe upward of more than 100 NGUI units. A full-width widget
 * with a UIDragScrollView and a collider lies behind the bows to receive drags for the scroll
 * view. Show and Hide slide the tray up and down.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class P007GameBox : MonoBehaviour {
	public delegate void EventSelected(DragObject sender);
	public event EventSelected OnItemSelected = null;
	
	protected GameObject mBackground;
	protected UIWidget mTouchWidget;
	protected Vector2 mLastTouchPos = Vector2.zero;

	protected bool mIsMoved;
	protected List<DragObject> mDrags = new List<DragObject>();
	
	public GameObject BowDesk { get; set; }
	public UIPanel mScrollViewPanel { get; set;}

	public static P007GameBox Generate()
	{
		string path = "UI/Game/Prefabs/P007/P007GameBox";
		GameObject go = WJUtils.InstantiatePrefab(path, GameObject.Find("Screen_BottomLeft"), true);
		go.transform.localPosition = new Vector3(0.0f, -150.0f, 100.0f);
		return go.AddComponent<P007GameBox>();
	}
	
	void Awake () {
		BindInitGameObject();
	}
	
	protected void BindInitGameObject() {
		mBackground = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Background");
		mScrollViewPanel = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "ScrollView").GetComponent<UIPanel>();
		BowDesk = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Bows");
		
		int width = 0;
		GameObject goTemp;
		int boundsWidth = (int)WJUtils.Pixel2Ngui(Screen.width);
		width = boundsWidth;
		WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Back").GetComponent<UISprite>().width = boundsWidth;
		// Width is set equal to boundsWidth, so offset is always 0 and both the bows' offset and
		// the touch widget's x start at 0.
		int offset = (boundsWidth - width) / 2;
		int halfWidth = boundsWidth / 2;
		mScrollViewPanel.SetRect(halfWidth, 0, width, 274);
		mScrollViewPanel.clipOffset = Vector2.zero;
		
		InitBows(offset);

		
		goTemp = new GameObject("widget");
		WJUtils.AddChild(mScrollViewPanel.gameObject, goTemp, true);
		
		UIWidget goWidget = goTemp.AddComponent<UIWidget>();
		goWidget.gameObject.AddComponent<UIDragScrollView>();
		// autoResizeBoxCollider keeps the added BoxCollider sized to the 96-unit-tall widget,
		// which gives the empty strip a surface that can receive drags.
		goWidget.autoResizeBoxCollider = true;
		goWidget.gameObject.AddComponent<BoxCollider>();
		goWidget.depth = 1;
		goWidget.pivot = UIWidget.Pivot.BottomLeft;
		goWidget.width = width;
		goWidget.height = 96;
		goWidget.transform.localPosition = new Vector3(offset, 0.0f, 0.0f);
		
		mTouchWidget = goWidget;
	}
	
	public void InitBows(float off) {
		DragObject goTempDO;
		
		// This expects children named Bow001 to Bow005 under Bows. Tag holds the 1-based index i,
		// which the selection handler can use to tell the bows apart.
		for (int i = 1; i <= 5; ++i) {
			goTempDO = WJUtils.FindGameObjectByNameInAllChildren(BowDesk, "Bow00" + i).AddComponent<DragObject>();
			goTempDO.CanDragMove = false;
			goTempDO.TouchEffectPositionBy = new Vector3(0.0f, 0.0f, -150.0f);
			goTempDO.TouchEffectRotationBy = Vector3.zero;
			goTempDO.TouchEffectScaleBy = Vector3.one * 0.1f;
			goTempDO.Tag = i;
			goTempDO.IsSmoothMove = true;
			goTempDO.OnTouchBegin += OnTouchItemBegin;
			goTempDO.OnTouchEnd += OnTouchItemEnd;
			goTempDO.OnMoving += OnItemMoving;
			mDrags.Add(goTempDO);
		}

		float width = (int)WJUtils.Pixel2Ngui(Screen.width);
		// The bows sit 200 units apart, centred on half the screen width. For example, with a
		// width of 1136 they land at x = 168, 368, 568, 768 and 968.
		mDrags[0].transform.localPosition = new Vector3((width / 2.0f - 400.0f), 70.0f, -70.0f);
		mDrags[1].transform.localPosition = new Vector3((width / 2.0f - 200.0f), 70.0f, -70.0f);
		mDrags[2].transform.localPosition = new Vector3((width / 2.0f), 70.0f, -70.0f);
		mDrags[3].transform.localPosition = new Vector3((width / 2.0f + 200.0f), 70.0f, -70.0f);
		mDrags[4].transform.localPosition = new Vector3((width / 2.0f + 400.0f), 70.0f, -70.0f);
	}
	
	protected bool OnTouchItemBegin(DragObject sender) {
		mIsMoved = false;
		mLastTouchPos = UICamera.currentTouch.pos;
		return false;
	}
	
	protected bool OnItemMoving(DragObject sender, Vector2 delta) {
		if (!mIsMoved) mIsMoved = true;
		// This compares the total vertical travel since the touch began, not the per-frame delta.
		// Past 100 units upward, the bow is sent back, selected, and the scroll view's press is
		// released so the same gesture stops scrolling.
		if (WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.y - mLastTouchPos.y) > 100f)
		{
			sender.GoBack(true);
			OnSelectItem(sender);
            mScrollViewPanel.GetComponent<UIScrollView>().Press(false);
		}
		return false;
	}
	
	protected bool OnTouchItemEnd(DragObject sender) {
		// Any move event during the touch cancels tap selection, so a drag that stays under the
		// swipe threshold selects nothing.
		if (!mIsMoved) OnSelectItem(sender);
		return false;
	}
	
	protected void OnSelectItem(DragObject sender) {
		if (OnItemSelected != null) OnItemSelected(sender);
	}

	/// <summary>
	/// Slides the tray from its generated y of -150 up to 0 over 0.3 s.
	/// </summary>
	public void Show(TweenDelegate.TweenCallback call) {
		TweenParms parms = new TweenParms().Prop("localPosition", new Vector3(0.0f, 0.0f, 100.0f)).Ease(EaseType.EaseOutBack).OnComplete(delegate {
		});
		HOTween.To(gameObject.transform, 0.3f, parms);
	}
	
	/// <summary>
	/// call runs after the 0.3 s slide down to y = -250 ends, so call must not be null.
	/// </summary>
	public void Hide(TweenDelegate.TweenCallback call) {
		TweenParms parms = new TweenParms().Prop("localPosition", new Vector3(0.0f, -250.0f, 100.0f)).Ease(EaseType.EaseInBack).OnComplete(delegate {
			call();
		});
		HOTween.To(gameObject.transform, 0.3f, parms);
	}
}
