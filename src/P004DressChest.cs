/*
 * Runs a dress-up panel that lists a pony's dresses by body location, applies or removes them on
 * the target pony, and lets the player tint the current dress with a rotating hue wheel. Start
 * builds one checkbox per location and one item list per checkbox, finds the first item in the New
 * state, then slides the panel in and opens either that item's location or Clothes. Item taps go
 * through OnSelectedDresss, which acts on the item's state and is throttled by mCanDressUp. A
 * once-per-second RefreshCurDressesList rebuilds item states for the current location only.
 * TargetPony must be assigned before Start runs, because item states are read from it.
 */
using UnityEngine;
using System.Collections.Generic;
using LocationDressUp = Pony.LocationDressUp;
using Holoville.HOTween;

public class P004DressChest : MonoBehaviour
{
	public P004Pony TargetPony;
	public event ED_Void OnDressDone;
	public float DressupMinInterval;
	
	public static P004DressChest Generate()
	{
		// The new chest starts 500 units right of its anchor, and MoveIn later tweens its
		// localPosition to zero.
		GameObject newChest = WJUtils.InstantiatePrefab ("UI/Game/Prefabs/P004/DressChest", GameObject.Find("Screen_BottomRight"), true);
		P004DressChest result = newChest.AddComponent<P004DressChest>();
		result.transform.localPosition = new Vector3(500.0f, 0.0f, 0.0f);
		return result;
	}
	
	void Start()
	{
		// Order matters: InitItems walks mLocationCheckBoxes, so the checkboxes must be collected
		// first.
		InitCheckBoxes();
		InitItems();
		
		InitTypesScrollView();
		
		InitColorBox();
		
		MoveIn();
		
		// Polls item states every second after a one-second delay, so unlocks that happen while
		// the panel is open show up without another tap.
		InvokeRepeating("RefreshCurDressesList", 1, 1);
	}
	
	protected void InitCheckBoxes()
	{
		mLocationCheckBoxes = new Dictionary<LocationDressUp, CheckBox>();
		GameObject scrollView = WJUtils.FindGameObjectByName(this.gameObject, "Types");
		for (int i = 0; i < scrollView.transform.childCount; ++i)
		{
			CheckBox checkBox = scrollView.transform.GetChild(i).GetComponent<CheckBox>();
			if (checkBox != null)
			{
				// Each checkbox's Tag is cast to a location and used as the key, so two checkboxes
				// sharing a Tag would make Add throw.
				mLocationCheckBoxes.Add((LocationDressUp)checkBox.Tag, checkBox);
				// Every page starts hidden, transparent and unpressed; a page is shown only when
				// its location is first opened.
				checkBox.TargetPage.GetComponent<UIPanel>().alpha = 0.0f;
				checkBox.TargetPage.SetActive(false);
				checkBox.TargetPage.GetComponent<UIScrollView>().Press(false);
				
				checkBox.OnClick += OnClickTypeBtn;
			}
		}
	}
	
	protected void InitTypesScrollView()
	{
		mTypesScrollView = WJUtils.FindComponent<UIScrollView>(this.gameObject, "Types");
	}
	
	protected void InitItems()
	{
		Dictionary<string, DressupTemplate> allDresses = DressupTemplate.Dic();
		mLocationDressItems = new Dictionary<LocationDressUp, List<P004DressItem>>();
		foreach (var pair in mLocationCheckBoxes)
		{
			List<P004DressItem> items = new List<P004DressItem>();
			
			Vector3 initPos = new Vector3(-52.0f, 20.0f, 0.0f);
			float spance = 160.0f;
			int index = 0;
			foreach (KeyValuePair<string, DressupTemplate> dress in allDresses)
			{
				if (dress.Value.Type == (int)pair.Key)
				{
					// Items of one location are stacked downward 160 units apart from initPos; for
					// example, the third match (index 2) sits at y = 20 - 320 = -300.
					items.Add(P004DressItem.Generate(dress.Key, pair.Value.TargetPage.transform, initPos + (float)index * Vector3.down * spance, OnSelectedDresss));
					index += 1;
				}
			}
			
			mLocationDressItems.Add(pair.Key, items);
			
			// Sets each item's initial state from the pony's current dress, level and lock data.
			ResetDressesState(pair.Key);
		}
		
		// Finds the first New item by enumeration order, recording its location, its position
		// inside that location's list and the location's position among all lists;
		// mNewDressLocation stays Count when nothing is New.
		mNewDressLocationIndex = 0;
		foreach (var pair in mLocationDressItems)
		{
			// Reset for each location, so after a break it holds the New item's index within its
			// own list only.
			mNewDressItemIndex = 0;
			for (int i = 0; i < pair.Value.Count; ++i)
			{
				if (pair.Value[i].CurState == P004DressItem.State.New)
				{
					mNewDressLocation = pair.Key;
					break;
				}
				mNewDressItemIndex += 1;
			}
			if (mNewDressLocation != LocationDressUp.Count)
			{
				break;
			}
			mNewDressLocationIndex += 1;
		}
	}
	
	protected void InitColorBox()
	{
		mColoredRotateObj = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ColoredTape");
		mColoredTapeBox = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ColoredTapeBox");
		// The tape box starts at the same hidden offset that HideColorBox tweens back to.
		mColoredTapeBox.transform.localPosition = new Vector3(0.1f, 0.0f, 0.0f);
		
		mColoredTapWidget = WJUtils.FindComponent<UIWidget>(this.gameObject, "ColoredTapeWidget");
		mColoredTapWidget.gameObject.SetActive(false);
		
		// The drag component only reports touches; the widget never moves, and drags are turned
		// into wheel rotation.
		DragObject dragComp = mColoredTapWidget.gameObject.AddComponent<DragObject>();
		dragComp.CanDragMove = false;
		dragComp.NoTouchEffect = true;
		dragComp.TouchIncreaseZorder = 0;
		dragComp.OnTouchBegin += OnTouchColoredTapBegin;
		dragComp.OnTouchEnd += OnTouchColoredTapEnd;
		dragComp.OnMoving += OnColoredTapMoving;
	}

	protected void MoveIn()
	{
		TweenParms parms = new TweenParms();
		// Slides the panel to its anchor over 0.3 s after a 0.6 s delay; the location is picked
		// only once the slide completes.
		parms.Prop("localPosition", Vector3.zero);
		parms.Ease(EaseType.EaseOutSine);
		parms.Delay(0.6f);
		parms.OnComplete(()=>
		{
			if (mNewDressLocation == LocationDressUp.Count)
			{
				// No New item exists, so Clothes is opened and the type list gets its auto-scroll.
				InitDressType();
				
				WJNGUITools.ScrollViewAutoScroll(mTypesScrollView, 3.0f, 0.0f);
			}
			else
			{
				mCurLocationDressUp = mNewDressLocation;
				mLocationCheckBoxes[mCurLocationDressUp].IsSelected = true;
				// MonoTag marks this page as already opened, so OnClickTypeBtn won't auto-scroll
				// it again later.
				mLocationCheckBoxes[mCurLocationDressUp].gameObject.AddComponent<MonoTag>();
				UIScrollView scrollView = mLocationCheckBoxes[mCurLocationDressUp].TargetPage.GetComponent<UIScrollView>();
				mLocationCheckBoxes[mCurLocationDressUp].TargetPage.SetActive(true);
				// Scrolls to the New item's relative position; for example, index 3 in a list of
				// 12 gives 0.25.
				WJNGUITools.MoveScrollView(scrollView,
				                           (float)mNewDressItemIndex / (float)mLocationDressItems[mCurLocationDressUp].Count,
				                           2.0f);
				
				WJNGUITools.MoveScrollView(mTypesScrollView,
				                           (float)mNewDressLocationIndex / (float)mLocationCheckBoxes.Count,
				                           2.0f);
				
				RefreshColorBox();
			}
		});
		HOTween.To(this.transform,
		           0.3f,
		           parms);
	}
	
	protected void InitDressType()
	{
		// Goes through the same path as a player click, so sound, first-open scrolling and refresh
		// all happen.
		SetCurDressUpLocation(LocationDressUp.Clothes);
	}
	
	protected void OnClickTypeBtn(CheckBox sender)
	{
		// Re-clicking the active location does nothing.
		if (mCurLocationDressUp == (LocationDressUp)sender.Tag)
		{ 
			return;
		}
		
		// IsSelected is still false when switching to a location that is not yet checked, so the
		// sound plays only on a real change.
		if (!sender.IsSelected)
		{
			Common.PlaySoundEffect("P004:007");
		}
		
		// First open of a page only: activates it and plays the auto-scroll once, then tags it so
		// it is not repeated.
		if (!sender.IsSelected && sender.gameObject.GetComponent<MonoTag>() == null)
		{
			UIScrollView scrollView = sender.TargetPage.GetComponent<UIScrollView>();
			sender.TargetPage.SetActive(true);
			WJNGUITools.ScrollViewAutoScroll(scrollView, 3.0f, 0.0f);
			sender.gameObject.AddComponent<MonoTag>();
		}
		
		mCurLocationDressUp = (LocationDressUp)sender.Tag;
		
		RefreshCurDressesList();
		
		RefreshColorBox();
	}
	
	protected void OnSelectedDresss(P004DressItem sender)
	{
		// While false, every item tap is ignored; the flag is reset after DressupMinInterval
		// seconds, whatever the item's state was.
		if (mCanDressUp)
		{
			switch(sender.CurState)
			{
			case P004DressItem.State.New:
			case P004DressItem.State.Normal:
			{
				// The template key must parse as an int, since the pony stores dresses by numeric
				// key.
				TargetPony.PutonDress(mCurLocationDressUp, int.Parse(sender.Template.key));
				RefreshCurDressesList();
				RefreshColorBox();
				// Particles and the put-on sound only play when the template names both an effect
				// and an attach point.
				if (sender.Template.EffectName != string.Empty && sender.Template.EffectPoint != string.Empty)
				{
					// Effect attach points are looked up once by name on the pony and cached for
					// later dresses.
					if (!mEffectPoints.ContainsKey(sender.Template.EffectPoint))
					{
						mEffectPoints.Add(sender.Template.EffectPoint, WJUtils.FindGameObjectByNameInAllChildren(TargetPony.gameObject, sender.Template.EffectPoint));
					}
					Common.ShowParticles(sender.Template.EffectName,
					                                          mEffectPoints[sender.Template.EffectPoint],
					                                          -1.0f);
					if (mCurLocationDressUp == LocationDressUp.Clothes)
					{
						Common.PlaySoundEffect("P004:002");
					}
					else
					{
						Common.PlaySoundEffect("P004:003");
					}
				}
				if (mCurLocationDressUp == LocationDressUp.Eyes ||
				    mCurLocationDressUp == LocationDressUp.EyesLash ||
				    mCurLocationDressUp == LocationDressUp.EyesShadow)
				{
					// Changing any eye-related part resets the pony's look direction.
					TargetPony.ResetLookAt();
				}
				// mVoiceTimes cycles 0,1,2,3,0, so this voice plays on the first put-on and then
				// on every fourth one.
				if (mVoiceTimes == 0)
				{
					Common.PlaySoundEffect("P004:001");
				}
				if (++mVoiceTimes == 4)
				{
					mVoiceTimes = 0;
				}
				if (OnDressDone != null)
				{
					OnDressDone();
				}
			}
				break;
				
			case P004DressItem.State.Selected:
			{
				// Tapping the dress that is already worn takes it off that location.
				TargetPony.TakeoffDress(mCurLocationDressUp);
				RefreshCurDressesList();
				RefreshColorBox();
				if (OnDressDone != null)
				{
					OnDressDone();
				}
			}
				break;
				
			case P004DressItem.State.GetFree:
				
				WJUtils.PlayGetFreeRewardVideo(sender.GetFreeKey, true);
				break;
			case P004DressItem.State.Locked:
				Store.ShowMiniStore(Store.StoreType.Dress);				
				break;
			case P004DressItem.State.LevelLimit:
				
				// LevelCondition has the form "ponyKey:level"; the first part picks the pony shown
				// in the message box, and the second fills the level into the text.
				string [] ponyAndLevel = sender.Template.LevelCondition.Split(new char[]{':'});
				PonyMsgBox.Popup(int.Parse(ponyAndLevel[0]),
				                 string.Format(StringsTemplate.Tem("1001").text, int.Parse(ponyAndLevel[1])));

				Common.PlaySoundEffect("Common:003");
				break;
			}
			
			// 点一下穿衣服按钮之后，至少需要 DressupMinInterval 秒钟之后才能再次穿衣服
			mCanDressUp = false;
			// Cancelling first means rapid taps restart the wait instead of queueing several
			// re-enables.
			CancelInvoke("OnChangeToCanDressup");
			Invoke("OnChangeToCanDressup", DressupMinInterval);
		}
	}
	
	protected void OnChangeToCanDressup()
	{
		mCanDressUp = true;
	}
	
	protected bool OnTouchColoredTapBegin(DragObject sender)
	{
		// Cleared on each touch so OnTouchColoredTapEnd can tell a tap from a drag.
		mIsMoved = false;
		
		return false;
	}
	
	protected bool OnColoredTapMoving(DragObject sender, Vector2 delta)
	{
		mIsMoved = true;
		
		// Vertical drag spins the wheel around z at one degree per 3 units; for example, delta.y =
		// 30 turns it -10 degrees.
		Quaternion localRotation = mColoredRotateObj.transform.localRotation *
									Quaternion.Euler(0.0f, 0.0f, -delta.y / 3.0f);
		mColoredRotateObj.transform.localRotation = localRotation;
		
		// Applies the hue live while dragging, as soon as the wheel crosses into another 45-degree
		// sector.
		CheckIsHueChanged(mColoredRotateObj);
		
		// Stops any snap tween so it doesn't fight the finger.
		HOTween.Kill(mColoredRotateObj.transform);
		
		return false;
	}
	
	protected bool OnTouchColoredTapEnd(DragObject sender)
	{
		if (mIsMoved)
		{
			CheckIsHueChanged(mColoredRotateObj);
			// After a drag, snaps the wheel to the centre of the sector it stopped in.
			RotateColorBox2Hue(GetHueIndex((int)mColoredRotateObj.transform.localRotation.eulerAngles.z));
		}
		else
		{
			// 选择新的颜色
			RaycastHit hitInfo;
			Ray ray = UICamera.mainCamera.ScreenPointToRay(UICamera.currentTouch.pos);
			// A plain tap picks the hue sector under the finger via a raycast up to 100 units on
			// the Default layer; the hit collider must carry an IntTag holding the hue index.
			if (Physics.Raycast(ray, out hitInfo, 100.0f,
			                    1 << LayerMask.NameToLayer("Default")))
			{	// 获取目标hue index
				IntTag hueIndexTag = hitInfo.collider.gameObject.GetComponent<IntTag>();
				// Tapping the hue that is already applied does nothing.
				if (hueIndexTag != null && hueIndexTag.Tag != TargetPony.QueryDressHueIndex(mCurLocationDressUp))
				{
					OnChangeDressHueIndex(hueIndexTag.Tag);
					RotateColorBox2Hue(hueIndexTag.Tag);
				}
			}
		}
		return false;
	}
	
	protected void OnChangeDressHueIndex(int hueIndex)
	{
		Common.PlaySoundEffect("P004:006");
		// 设置衣服的hue
		TargetPony.SetDressHueIndex(mCurLocationDressUp, hueIndex);
		
		if (OnDressDone != null)
		{
			OnDressDone();
		}
	}
	
	protected void SetCurDressUpLocation(LocationDressUp ldu)
	{
		// OnClickTypeBtn runs while IsSelected is still false, so its sound and first-open logic
		// fire; the checkbox is then marked selected.
		OnClickTypeBtn(mLocationCheckBoxes[ldu]);
		mLocationCheckBoxes[ldu].IsSelected = true;
	}
	
	protected void ResetDressesState(LocationDressUp ldu)
	{
		// Count is the "no location chosen yet" value, which the repeating refresh can hit before
		// MoveIn finishes.
		if (ldu == LocationDressUp.Count)
		{
			return;
		}
		List<P004DressItem> wearItems = mLocationDressItems[ldu];
		string curSelectedDress = TargetPony.QueryDress(ldu).ToString();
		bool isDressPurchased = Common.IsDressPurchased();
		for (int i = 0; i < wearItems.Count; ++i)
		{
			if (wearItems[i].Template.key == curSelectedDress)
			{
				// The worn item always shows Selected and loses its New flag.
				wearItems[i].CurState = P004DressItem.State.Selected;
				Singleton<GameManager>.Instance.SetIsNewDress(wearItems[i].Template.key, false);
			}
			else
			{
				if (wearItems[i].Template.LevelCondition != string.Empty)
				{
					string participateLevelPonyKey;
					string participateLevel;
					string[] ponyAndLevel = wearItems[i].Template.LevelCondition.Split(new char[]{':'});
					participateLevelPonyKey = ponyAndLevel[0];
					participateLevel = ponyAndLevel[1];
					// If the required pony is below the required level, the item is level-limited
					// and skips all lock checks.
					if (Singleton<GameManager>.Instance.QueryPonyLevel(int.Parse(participateLevelPonyKey))
						< int.Parse(participateLevel))
					{	// 等级不足
						wearItems[i].LevelLimitPonyKey = participateLevelPonyKey;
						wearItems[i].CurState = P004DressItem.State.LevelLimit;
						continue;
					}
				}
				// Owning the full dress purchase skips every lock check.
				if (wearItems[i].Template.IsLocked && !isDressPurchased)
				{	// 购买了全服装则全部的锁都会打开
					// Already unlocked through a free reward, so it falls through to the
					// New/Normal decision below.
					if (wearItems[i].Template.CanGetFree && WJUtils.IsGetFreeUnlocked(wearItems[i].GetFreeKey))
					{	// 已解锁
					}
					else if (wearItems[i].Template.CanGetFree && WJUtils.IsGetFreeRewardVideoReady(true))
					{	// 广告已可用，则此服装只可通过广告解锁
						wearItems[i].CurState = P004DressItem.State.GetFree;
						// Gated items keep their New flag set, so they show New once they are
						// unlocked.
						Singleton<GameManager>.Instance.SetIsNewDress(wearItems[i].Template.key, true);
						continue;
					}
					else
					{	// 不可解锁
						wearItems[i].CurState = P004DressItem.State.Locked;
						Singleton<GameManager>.Instance.SetIsNewDress(wearItems[i].Template.key, true);
						continue;
					}
				}
				if (wearItems[i].Template.LevelCondition != string.Empty ||
				    wearItems[i].Template.IsLocked)
				{	// 原本为锁住状态
					// preState is read before the assignment, so a GetFree item that has just been
					// unlocked is detected here.
					P004DressItem.State preState = wearItems[i].CurState;
					if (Singleton<GameManager>.Instance.IsNewDress(wearItems[i].Template.key))
					{	// 且为new状态
						wearItems[i].CurState = P004DressItem.State.New;
						if (preState == P004DressItem.State.GetFree)
						{
							// Several items unlocking in the same pass play the unlock sound only
							// once.
							if (!Common.IsPlaySoundEffect("Common:027"))
							{	// 如果没有在播放解锁声音，则播放
								Common.PlaySoundEffect("Common:027");
							}
							Common.ShowParticles("Unlock", wearItems[i].gameObject, 2.0f);
						}
					}
					else
					{	// 锁已打开
						wearItems[i].CurState = P004DressItem.State.Normal;
					}
				}
				else
				{
					// Items with no level or lock condition never show New.
					wearItems[i].CurState = P004DressItem.State.Normal;
				}
			}
		}
	}
	
	protected void RefreshColorBox()
	{
		int curDressupKey = TargetPony.QueryDress(mCurLocationDressUp);
		// -1 means nothing is worn at this location, so there is nothing to tint.
		if (curDressupKey == -1)
		{
			HideColorBox();
		}
		else
		{
			DressupTemplate ct = DressupTemplate.Tem(curDressupKey.ToString());
			if (ct.IsNeedShowColorBox)
			{
				// The wheel is turned to the dress's stored hue before the box slides in.
				RotateColorBox2Hue(TargetPony.QueryDressHueIndex(mCurLocationDressUp));
				ShowColorBox();
			}
			else
			{
				HideColorBox();
			}
		}
	}
	
	protected void ShowColorBox()
	{
		// Guard flag: the open sound and tween run only on an actual hidden-to-shown change;
		// HideColorBox mirrors this.
		if (mIsColorBoxShowed)
		{
			return;
		}
		Common.PlaySoundEffect("P004:004");
		mIsColorBoxShowed = true;
		HOTween.Kill(mColoredTapeBox.transform);
		HOTween.To(mColoredTapeBox.transform,
		           0.3f,
		           "localPosition",
		           Vector3.zero,
		           false,
		           EaseType.EaseOutExpo,
		           0.0f);

		mColoredTapWidget.gameObject.SetActive(true);
        
		// The first time the box ever opens, the wheel spins from 135 to 0 degrees on z as a hint;
		// a flag in user data keeps it from repeating.
		if (!(bool)Singleton<UserData>.Instance.GetValue("IsOpenedColorBox", false))
		{
			Singleton<UserData>.Instance.SetValue("IsOpenedColorBox", true);
			
			mColoredRotateObj.transform.localRotation = Quaternion.Euler(0.0f, 8.0f, 135.0f);
			HOTween.Kill(mColoredRotateObj.transform);
			HOTween.To(mColoredRotateObj.transform,
			           0.6f,
			           "localRotation",
			           new Vector3(0.0f, 8.0f, 0.0f),
			           false,
			           EaseType.EaseInOutSine,
			           0.15f);
		}
	}
	
	protected void CheckIsHueChanged(GameObject coloredRotateObj)
	{
		// Hue changes are pushed to the pony only when the sector index differs from what the pony
		// already has.
		int testIndex = GetHueIndex((int)coloredRotateObj.transform.localRotation.eulerAngles.z);
		if (testIndex != TargetPony.QueryDressHueIndex(mCurLocationDressUp))
		{
			OnChangeDressHueIndex(testIndex);
		}
	}
	
	protected int GetHueIndex(int rotateZ)
	{
		// Adding 22 centres each 45-degree sector on a multiple of 45; for example, 350 gives 372,
		// wraps to 12, so index 0, while 70 gives 92, so index 2. For z from 0 to 359 the result
		// is 0 to 7.
		int tmpZ = rotateZ + 22;
		tmpZ = tmpZ >= 360 ? tmpZ - 360 : tmpZ;
		return tmpZ / 45;
	}
	
	protected void RotateColorBox2Hue(int hueIndex)
	{
		HOTween.Kill(mColoredRotateObj.transform);
		// The inverse of GetHueIndex: index n points the wheel at n*45 degrees, keeping the same
		// 8-degree y tilt used by the other wheel tweens.
		HOTween.To(mColoredRotateObj.transform,
		           0.3f,
		           "localRotation",
		           Quaternion.Euler(0.0f, 8.0f, (float)hueIndex * 45.0f),
		           false,
		           EaseType.Linear,
		           0.0f);
	}
	
	protected void HideColorBox()
	{
		if (!mIsColorBoxShowed)
		{
			return;
		}
		Common.PlaySoundEffect("P004:005");
		mIsColorBoxShowed = false;
		HOTween.Kill(mColoredTapeBox.transform);
		HOTween.To(mColoredTapeBox.transform,
		           0.3f,
		           "localPosition",
		           new Vector3(0.1f, 0.0f, 0.0f),
		           false,
		           EaseType.EaseInExpo,
		           0.0f);
		
		HOTween.Kill(mColoredRotateObj.transform);
		// The wheel turns another 45 degrees while the box slides out.
		HOTween.To(mColoredRotateObj.transform,
		           0.3f,
		           "localRotation",
		           mColoredRotateObj.transform.localRotation * Quaternion.Euler(0.0f, 0.0f, 45.0f),
		           false,
		           EaseType.Linear,
		           0.0f);

		mColoredTapWidget.gameObject.SetActive(false);
	}
	
	public void RefreshCurDressesList()
	{
		// Only the current location is rebuilt; other lists are refreshed when their location is
		// opened.
		ResetDressesState(mCurLocationDressUp);
	}
	
	protected bool mIsColorBoxShowed;
	protected int mVoiceTimes;
	
	protected LocationDressUp mCurLocationDressUp = LocationDressUp.Count;
	
	protected Dictionary<LocationDressUp, CheckBox> mLocationCheckBoxes;
	protected Dictionary<LocationDressUp, List<P004DressItem>> mLocationDressItems;
	protected UIScrollView mTypesScrollView;
	
	protected GameObject mColoredTapeBox;
	protected GameObject mColoredRotateObj;
	protected UIWidget mColoredTapWidget;
	
	protected Dictionary<string, GameObject> mEffectPoints = new Dictionary<string, GameObject>();
	
	protected bool mIsMoved;
	protected bool mCanDressUp = true;
	
	/// <summary>
	/// Stays Count when no item was New at start-up, and MoveIn then falls back to Clothes.
	/// </summary>
	protected LocationDressUp mNewDressLocation = LocationDressUp.Count;
	
	// 仅索引第一个新的衣服
	protected int mNewDressLocationIndex;
	protected int mNewDressItemIndex;
}
