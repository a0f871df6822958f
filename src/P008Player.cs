/*
 * Player pony that changes only animations. It plays a looping tap-fly clip on Ready and a
 * level-up clip on Ranking, and each hands over to idle when the animation-completed event fires.
 */
using UnityEngine;
using TORVILOR;

public class P008Player : P008Pony
{
	public static P008Player Replace (int key, GameObject go)
	{
		return Pony.Replace<P008Player>(key, go);
	}

	protected override void SuperStart ()
	{
		base.SuperStart ();
	}

	#region Ready

	protected override void OnReadyEnter (Stage stage)
	{
		// The base OnReadyEnter is not called, so this clip replaces its idle. The handler removes
		// itself after the first completion.
		this.PlayAnimation ("chr_tap_fly01", WrapMode.Loop,0,0.9f);
		this.OnAnimationCompleted += OnPlayerReadyAniCompleted;
	}

	protected void OnPlayerReadyAniCompleted()
	{
		this.PlayAnimation ("idle", WrapMode.Loop,0.3f,0.9f);
		this.OnAnimationCompleted -= OnPlayerReadyAniCompleted;
	}

	protected override void OnReadyExit (TORVILOR.Stage stage)
	{
		base.OnReadyExit (stage);
		// Unsubscribes in case Ready ends before the clip completes. Removing a handler that is
		// not attached does nothing.
		this.OnAnimationCompleted -= OnPlayerReadyAniCompleted;
	}

	#endregion

	protected override void OnRankingEnter (TORVILOR.Stage stage)
	{
		base.OnRankingEnter (stage);
		this.PlayAnimation ("levelUp", WrapMode.Loop,0,0.9f);
		this.OnAnimationCompleted += OnPlayerLevelUpCompleted;
	}

	protected void OnPlayerLevelUpCompleted()
	{
		this.OnAnimationCompleted -= OnPlayerLevelUpCompleted;
		this.PlayAnimation ("idle", WrapMode.Loop,0.3f,0.9f);
	}
}
