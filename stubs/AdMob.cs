// Stand-in for the AdMob Android plugin (an ad service, not rebuilt): it records what the game
// asked of it. A banner is shown or hidden; an interstitial is ready once it was requested.
using System.Collections.Generic;

public enum AdMobAndroidAd
{
	AD_SMART_BANNER,
}

public enum AdMobAdPlacement
{
	PLACEMENT_BOTTOM_CENTER,
}

public static class AdMobAndroid
{
	public static readonly List<string> asked = new List<string>();
	public static bool bannerShown;
	public static bool interstitialReady;

	public static void init(string publisherId)
	{
		asked.Add("init " + publisherId);
	}

	public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		asked.Add("createBanner " + type + " " + placement);
		bannerShown = true;
	}

	public static void hideBanner(bool shouldHide)
	{
		asked.Add("hideBanner " + shouldHide);
		bannerShown = !shouldHide;
	}

	public static void requestInterstital(string unitId)
	{
		asked.Add("requestInterstital");
		interstitialReady = true;
	}

	public static bool isInterstitalReady()
	{
		asked.Add("isInterstitalReady");
		return interstitialReady;
	}

	public static void displayInterstital()
	{
		asked.Add("displayInterstital");
		interstitialReady = false;
	}
}
