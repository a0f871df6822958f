/*
 * Base class for mini-game pages: it counts entries, hides the photo button on every page except
 * P004, and on completion stores rewards in GameManager, marks the page complete, then returns to
 * Main, optionally through a gem-reward popup. CompleteGame keeps the popup flag in a field so
 * that OnExcCompleteGame, run at once or later through Invoke, can read it.
 */
using UnityEngine;
using DG.Tweening;
/**
 * 小游戏父类
 */
public abstract class PMiniGame : PBase
{
	protected bool mIsNeedShowGemGift;

	protected override void SuperAwake ()
	{
		base.SuperAwake ();

		// Static, so the count keeps growing across every mini-game instance.
		sGameEnterTimes ++;
	}

	protected override void SuperStart ()
	{
		base.SuperStart ();
		RemoveTakephoto();
	}
	//页面初始化完成后回调
	protected override void OnFinishLoading ()
	{
		base.OnFinishLoading ();
	}

	protected override void SuperDestroy ()
	{
		base.SuperDestroy ();
		
		SimpleDrawLine.Clear ();
	}

	protected PMiniGame ()
	{
	}

	public static int sGameEnterTimes = 0;//游戏步骤数。某些特殊游戏步骤统计，如步骤最低者需要特殊记录

	public virtual void CompleteGame (float delay = 0, int expRewards = 0, int gemRewards = 0, bool needShowGift = true)
	{
		mIsNeedShowGemGift = needShowGift;

		Singleton<GameManager>.Instance.LastExpRewardsCount = expRewards;
		// Gem rewards add to the stored total while experience replaces it, so the popup shows
		// accumulated gems.
		Singleton<GameManager>.Instance.LastGemRewardsCount += gemRewards;

		// Delays below 0.001 seconds, including zero or negative values, complete in the same
		// frame.
		if (delay >= 0.001f) {
			// Invoke finds the method by its string name, so renaming OnExcCompleteGame needs this
			// string changed too.
			Invoke ("OnExcCompleteGame", delay);
		} else {
			OnExcCompleteGame ();
		}
	}

	protected void OnExcCompleteGame ()
	{
		Singleton<GameManager>.Instance.CompleteGame (GetPageNum ());

		if (mIsNeedShowGemGift) {
			GemRewardsPopup.Popup (Singleton<GameManager>.Instance.LastGemRewardsCount, () => {
				GotoScene ("Main");
			});
		} else {
			GotoScene ("Main");
		}
	}

	protected override void AutoInitLeftTopButton ()
	{
		CreateGameMenu ("UI/Base/Prefabs/MiniGameGoback");
	}

	protected override void OnClickGoback ()
	{
		GotoScene ("Main");
	}
	protected void RemoveTakephoto(){
		if (GetPageNum () != PageNumber.P004) {
			GameObject gameObj = WJUtils.FindGameObjectByName(mGameMenu, "Photo");
			gameObj.SetActive(false);
		}

	}
}
