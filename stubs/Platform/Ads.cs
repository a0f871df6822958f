// Stand-in for the ad services (Chartboost interstitials, the banner, the more-games button) and the for-parents dialog: each call prints one line.
using UnityEngine;

public static class Ads
{
	public static void ShowChartboost(string location)
	{
		EngineLoop.Output("ads: chartboost " + location);
	}

	public static void HideBanner()
	{
		EngineLoop.Output("ads: banner hidden");
	}

	public static void ShowMoreGamesButton(int x, int y, int width, int height, string appId, string url)
	{
		EngineLoop.Output("ads: more games button " + appId + " " + url);
	}

	public static void HideMoreGamesButton()
	{
		EngineLoop.Output("ads: more games button hidden");
	}

	public static void ShowForParentsDialog(string appId, string url)
	{
		EngineLoop.Output("ads: for parents " + appId + " " + url);
	}
}
