// Stand-in for the ad service: it shows no ads, and only prints what it was asked.
using UnityEngine;

public static class MoPubAds
{
	public const string _interstitialOnStartId = "interstitial-on-start";
	public const string _interstitialOnPause = "interstitial-on-pause";
	public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
	public const string _interstitialOnSelectionId = "interstitial-on-selection";
	public const string _locMainMenuScene = "MainMenu";
	public const string _locGamePause = "GamePause";
	public const string _locGameOver = "GameOver";
	public const string _locSelectionScene = "LevelSelection";

	public static void hideBanner(bool hide) => Debug.Log("Ads: hideBanner " + hide);
	public static void loadAd(string adUnitId, string location) => Debug.Log("Ads: loadAd " + adUnitId + " at " + location);
	public static void showAd(string adUnitId, string location) => Debug.Log("Ads: showAd " + adUnitId + " at " + location);
}
