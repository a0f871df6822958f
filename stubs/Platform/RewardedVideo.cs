// Stand-in for the rewarded-video ad service: no video is ever ready, so none rewards; only a test's own call (TestReady) changes that.
using UnityEngine;

public static class RewardedVideo
{
	/// <summary>Test hook: the game never sets it; a restart of the player clears it.</summary>
	public static bool TestReady;

	public static bool IsReady()
	{
		return TestReady;
	}

	/// <summary>Plays the video and closes it at once, telling whether it rewarded.</summary>
	public static void Play(string placement, System.Action<bool> onClose)
	{
		EngineLoop.Output("video: " + placement + (TestReady ? " played, rewarded" : " not ready"));
		onClose(TestReady);
	}
}
