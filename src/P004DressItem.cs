/*
 * A single dress entry in the chest list, built from a dress template, shows an icon plus one
 * overlay chosen by its state: new, lock, free-by-ad, level badge or selected. Setting CurState
 * calls Dirty only on a real change, and Refresh fades the overlays to match the state. A tap, or
 * a swipe left past 150 units, raises OnSelected, which hands the item to the chest.
 */
using UnityEngine;
using Holoville.HOTween;

public class P004DressItem : DirtyObject
{
	public enum State
	{
		New,
		LevelLimit,
		Locked,
		GetFree,
		Selected,
		Normal
	}
	
	public delegate void EventSelected(P004DressItem sender);
	
	public DressupTemplate Template;
	public event EventSelected OnSelected;
	/// <summary>
	/// Default pony key used for the level-limit head icon until ResetDressesState sets the real
	/// one.
	/// </summary>
	public string LevelLimitPonyKey = "1001";
	
	public static P004DressItem Generate(string dressKey, Transform parent, Vector3 localPos, EventSelected callback)
	{
		P004DressItem result;
		GameObject newItem = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P004/DressChestItem", parent.gameObject, true);
		newItem.transform.localPosition = localPos;
		result = newItem.AddComponent<P004DressItem>();
		result.Template = DressupTemplate.Tem(dressKey);
		result.OnSelected += callback;
		return result;
	}
	
	public State CurState
	{
		get
		{
			return mCurState;
		}
		set
		{
			if (mCurState == value)
			{
				return;
			}
			mCurState = value;
			Dirty();
		}
	}
	
	public string GetFreeKey
	{
		get
		{
			return "Dress_GetFree_" + Template.key;
		}
	}
	
	void Awake()
	{
		mNew = WJUtils.FindComponent<UISprite>(gameObject, "New");
		mLock = WJUtils.FindComponent<UISprite>(gameObject, "Lock");
		mGetFree = WJUtils.FindComponent<UISprite>(gameObject, "GetFree");
		mIcon = WJUtils.FindComponent<UISprite>(gameObject, "Icon");
		mSelected = WJUtils.FindComponent<UISprite>(gameObject, "Selected");
		mLevelBox = WJUtils.FindComponent<UISprite>(gameObject, "Level");
		mLevelLab = WJUtils.FindComponent<UILabel>(gameObject, "LevelLab");
		mHeadIcon = WJUtils.FindComponent<UISprite>(gameObject, "HeadIcon");
		// Moves the "Split" child up to the list, so it stays as a sibling and is not part of the
		// item.
		WJUtils.FindGameObjectByName(gameObject, "Split").transform.parent = gameObject.transform.parent;

		DragObject dragObj = gameObject.GetComponent<DragObject>();
		dragObj.OnTouchBegin += OnTouchItemBegin;
		dragObj.OnMoving += OnItemMoving;
		dragObj.OnTouchEnd += OnTouchItemEnd;
		dragObj.TouchIncreaseZorder = 0;
	}
	
	protected void ShowElement(UISprite element)
	{
		// Kills any running fade first; the fade only starts when alpha is not already at the
		// target.
		HOTween.Kill(element);
		if (element.alpha != 1.0f)
		{
			HOTween.To(element, 0.3f, "alpha", 1);
		}
	}
	
	protected void HideElement(UISprite element)
	{
		HOTween.Kill(element);
		if (element.alpha != 0.0f)
		{
			HOTween.To(element, 0.3f, "alpha", 0);
		}
	}
	
	protected override void Refresh()
	{
		mIcon.spriteName = Template.Icon;
		switch(CurState)
		{
		case State.GetFree:
			HideElement(mNew);
			HideElement(mLock);
			HideElement(mSelected);
			HideElement(mLevelBox);
			ShowElement(mGetFree);
			break;
		case State.LevelLimit:
			HideElement(mNew);
			HideElement(mLock);
			HideElement(mGetFree);
			HideElement(mSelected);
			ShowElement(mLevelBox);
			// Shows the level part of the "ponyKey:level" condition, for example "Lv.5".
			mLevelLab.text = "Lv." + Template.LevelCondition.Split(new char[]{':'})[1];
			mHeadIcon.spriteName = PonyTemplate.Tem(LevelLimitPonyKey).Icon;
			break;
		case State.Locked:
			HideElement(mNew);
			HideElement(mGetFree);
			HideElement(mSelected);
			HideElement(mLevelBox);
			ShowElement(mLock);
			break;
		case State.New:
			ShowElement(mNew);
			// Particles play on every entry into New, because Refresh follows a state change.
			Common.ShowParticles("Game_open", mNew.gameObject, 2.0f);
			HideElement(mLock);
			HideElement(mGetFree);
			HideElement(mSelected);
			HideElement(mLevelBox);
			break;
		case State.Normal:
			HideElement(mNew);
			HideElement(mLock);
			HideElement(mGetFree);
			HideElement(mSelected);
			HideElement(mLevelBox);
			break;
		case State.Selected:
			HideElement(mLevelBox);
			HideElement(mNew);
			HideElement(mLock);
			HideElement(mGetFree);
			ShowElement(mSelected);
			break;
		}
	}
	
	protected bool OnTouchItemBegin(DragObject sender)
	{
		mIsMoved = false;
		mTouchPos = UICamera.currentTouch.pos;
		return false;
	}
	
	protected bool OnItemMoving(DragObject sender, Vector2 delta)
	{
		mIsMoved = true;
		// A drag more than 150 UI units to the left counts as a select; returning true stops the
		// drag there.
		if (WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.x - mTouchPos.x) < -150.0f)
		{
			sender.GoBack(true);
			// Releases the list's scroll view so it doesn't keep scrolling after the swipe.
			sender.transform.parent.GetComponent<UIScrollView>().Press(false);

			DoSelected();
			
			return true;
		}
		
		return false;
	}
	
	protected bool OnTouchItemEnd(DragObject sender)
	{
		// Swipes already selected in OnItemMoving, and any other drag, set mIsMoved, so only a
		// clean tap selects here.
		if (!mIsMoved)
		{
			DoSelected();
		}
		return false;
	}
	
	protected void DoSelected()
	{
		if (OnSelected != null)
		{
			OnSelected(this);
		}
	}
	
	protected State mCurState = State.Normal;
	protected UISprite mNew;
	protected UISprite mLock;
	protected UISprite mGetFree;
	
	protected UISprite mIcon;
	protected UISprite mSelected;
	protected UISprite mLevelBox;
	protected UILabel mLevelLab;
	protected UISprite mHeadIcon;
	
	protected bool mIsMoved;
	protected Vector2 mTouchPos = Vector2.zero;
}
