/*
 * Builds the end-of-round result popup. It binds and hides the cup and rating sprites and finds
 * the score, best-score and coin labels. When ShowRewardCup is given a point value, it picks one
 * cup and rating and shows the popup with sounds. After the show finishes, the score counter is
 * given DonePoint as its target, and a new-record badge scales and fades in if DonePoint beats
 * RecordPoint. Both values are read only at that point, and this class sets the best label only to
 * 0.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class P007EvalutePopup : PopupBoxBase {

	public GameObject CopperCup;
	public GameObject SilverCup;
	public GameObject GoldCup;
	
	public UISprite mGoodSpr;
	public UISprite mGreatSpr;
	public UISprite mPerfectSpr;

	public UILabel	mCoinLable;
	public UILabel	mBestPoint;
	public JumpyNumber	mDonePoint;
	public UISprite	mNewRecord;

	public UILabel	mCurrScoreTitle;
	public UILabel	mBestScoreTitle;

	public int DonePoint { get; set; }
	public int RecordPoint { get; set; }

	public static P007EvalutePopup Generate() {
		string path = "UI/Game/Prefabs/P007/EvaluatePopup";
		return WJUtils.InstantiatePrefab(path, GameObject.Find("UI Root/Screen_Right"), true).AddComponent<P007EvalutePopup>();
	}

	protected override void SuperAwake ()
	{
		base.SuperAwake ();
		mMaskAlpha = 0.01f;
		Init();
	}

	protected void Init() {
		// Children named _01, _02 and _03 under both Cup and EvaTitle pair up as gold and perfect,
		// silver and great, and copper and good. All six start hidden so ShowRewardCup can turn on
		// exactly one pair.
		GameObject goCup = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Cup");
		CopperCup = WJUtils.FindGameObjectByNameInAllChildren(goCup, "_03");
		CopperCup.SetActive(false);
		SilverCup = WJUtils.FindGameObjectByNameInAllChildren(goCup, "_02");
		SilverCup.SetActive(false);
		GoldCup = WJUtils.FindGameObjectByNameInAllChildren(goCup, "_01");
		GoldCup.SetActive(false);

		GameObject goEvaTitle = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "EvaTitle");
		mGoodSpr = WJUtils.FindGameObjectByNameInAllChildren(goEvaTitle, "_03").GetComponent<UISprite>();
		mGoodSpr.gameObject.SetActive(false);
		
		mGreatSpr = WJUtils.FindGameObjectByNameInAllChildren(goEvaTitle, "_02").GetComponent<UISprite>();
		mGreatSpr.gameObject.SetActive(false);
		
		mPerfectSpr = WJUtils.FindGameObjectByNameInAllChildren(goEvaTitle, "_01").GetComponent<UISprite>();
		mPerfectSpr.gameObject.SetActive(false);
		
		GameObject goNowRecord = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "NowRecord");
		mDonePoint = WJUtils.FindGameObjectByNameInAllChildren(goNowRecord, "Num").AddComponent<JumpyNumber>();
		mDonePoint.GetComponent<UILabel>().text = "0";

		GameObject goBestRecord = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "BestRecord");
		mBestPoint = WJUtils.FindGameObjectByNameInAllChildren(goBestRecord, "Num").GetComponent<UILabel>();
		mBestPoint.text = "0";

		GameObject goCoin = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Coin");
		mCoinLable = WJUtils.FindGameObjectByNameInAllChildren(goCoin, "Num").GetComponent<UILabel>();

		mNewRecord = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "NewRecord").GetComponent<UISprite>();

		mCurrScoreTitle = WJUtils.FindGameObjectByNameInAllChildren(goNowRecord, "Title").GetComponent<UILabel>();
		mBestScoreTitle = WJUtils.FindGameObjectByNameInAllChildren(goBestRecord, "Title").GetComponent<UILabel>();
		// Format with an empty argument list only processes the template text, so a template
		// holding a numbered placeholder would make Format throw.
		mCurrScoreTitle.text = string.Format(StringsTemplate.Tem("1006").text, new object[0]);
		mBestScoreTitle.text = string.Format(StringsTemplate.Tem("1007").text, new object[0]);
	}

	protected override void SuperStart ()
	{
		base.SuperStart ();

		// The counter starts at 0 with quick settings, and OnShowedOver later sets the target
		// value and slower tick values.
		mDonePoint.ResultValue = 0;
		mDonePoint.TickTime = 0.01f;
		mDonePoint.JumpyFactor = 2.0f;
		mNewRecord.gameObject.SetActive(false);
	}

	public void ShowRewardCup(float point) {
		// A point value of 1200 or more gives gold, above 900 up to 1200 gives silver, and
		// anything else gives copper. For example, exactly 900 gives copper and 901 gives silver.
		if (point >= 1200.0f) {
			GoldCup.SetActive(true);
			mPerfectSpr.gameObject.SetActive(true);
		}
		else if (point <= 1200.0f && point > 900.0f) {
			SilverCup.SetActive(true);
			mGreatSpr.gameObject.SetActive(true); 
		}
		else {
			CopperCup.SetActive(true);
			mGoodSpr.gameObject.SetActive(true);
		}
		Show(delegate {
			Common.PlaySoundEffect("P007:018");
			Common.PlaySoundEffect("P007:022");
		}, PopupMode.ScaleOutback);
	}

	protected override void OnShowedOver ()
	{
		base.OnShowedOver ();		
		// Only a strictly higher score counts as a record, so a tie goes to the else branch. The
		// badge starts at three times its size and fully transparent, then after 0.6 s shrinks to
		// normal size over 0.3 s while it fades in over 0.15 s.
		if (DonePoint > RecordPoint) {
			mDonePoint.ResultValue = DonePoint;
			mNewRecord.gameObject.SetActive(true);
			mNewRecord.alpha = 0.0f;
			mNewRecord.gameObject.transform.localScale = Vector3.one * 3.0f;
			TweenParms parms = new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseInOutBack).Delay(0.6f);
			HOTween.To(mNewRecord.transform, 0.3f, parms);
			
			parms = new TweenParms().Prop("alpha", 1.0f).Ease(EaseType.EaseInOutBack).Delay(0.6f);
			HOTween.To(mNewRecord, 0.15f, parms);
		}
		else {
			// A score of 0 plays no sound, but ResultValue is still set.
			if (DonePoint != 0) Common.PlaySoundEffect("P007:019");
			mDonePoint.ResultValue = DonePoint;
		}	
		mDonePoint.TickTime = 0.015f;
		mDonePoint.JumpyFactor = 0.1f;
	}

}
