// Stand-in for the offerwall service, which calls back with the gems a player earned: it never pays; only a test's own call (TestReward) does.
using UnityEngine;

public static class Offerwall
{
	public static event ED_Void_I OnReward;

	/// <summary>Test hook: the game never calls it.</summary>
	public static void TestReward(int gems)
	{
		EngineLoop.Output("offerwall: reward " + gems);
		if (OnReward != null)
		{
			OnReward(gems);
		}
	}
}
