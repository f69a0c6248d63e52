// Stand-in for the MoPub ad SDK (an ad service that is not rebuilt here): there is no ad
// network, so each call is only logged and nothing is shown.
using UnityEngine;

public enum MoPubAdPosition
{
	TopLeft
}

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _interstitialOnSelectionId = "interstitial-selection";
	public static string _interstitialOnGpExitId = "interstitial-exit";

	public static void initBanner(string adUnitId, MoPubAdPosition position) => Debug.Log("MoPubAds.initBanner " + adUnitId + " " + position);
	public static void loadAd(string adUnitId) => Debug.Log("MoPubAds.loadAd " + adUnitId);
	public static void showAd(string adUnitId) => Debug.Log("MoPubAds.showAd " + adUnitId);
	public static void showBanner() => Debug.Log("MoPubAds.showBanner");
	public static void hideBanner() => Debug.Log("MoPubAds.hideBanner");
}
