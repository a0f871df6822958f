// Stand-in for the app-store billing service: every purchase answers unpaid; only a test's own call (TestPays) makes one succeed.
using UnityEngine;

public static class Billing
{
	/// <summary>Test hook: the game never sets it; a restart of the player clears it.</summary>
	public static bool TestPays;

	/// <summary>The store's price of a product; with no store behind it, one placeholder price.</summary>
	public static string GetPrice(string productId)
	{
		return "$0.99";
	}

	public static void Purchase(string productId, System.Action<bool> onResult)
	{
		EngineLoop.Output("billing: purchase " + productId + (TestPays ? " paid" : " unpaid"));
		onResult(TestPays);
	}
}
