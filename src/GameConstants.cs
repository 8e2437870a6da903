/*
 * Holds game-wide state in static fields shared across scripts and scenes, plus helpers for the
 * ad-removal preference. DisableAds writes "removeads" to PlayerPrefs and clears isAdsEnabled.
 * Reset clears only per-run flags and coins, and leaves level, cash and ad settings untouched.
 */
using UnityEngine;
public static class GameConstants
{

	public static int levelUnlockedNo;
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isMissionFailed;
	public static bool isCrashed;
	public static bool isShowingObjective;
	public static int totalCoins;
	public static int mm;
	public static int totalCash;
	public static int levelNo;
	public static bool purchasingWeapon;
	public static string remove_Ads_Preference_Tag = "showAds";
	public static string string_Tag_For_InApp_Remove_Ads_Preference = "tow.removead";
	public static bool isFirstRun = true;
	public static bool isFirstTime = true;
	public static bool isAdsEnabled = true;
	public static int gamePlayCount = 1;
	public static GameMode CurrentGameMode = GameMode.CareerMode;
	public static int ss = 20;
	public static int totalLevels=15;
	public static bool isRestoreButtonDisabled()
	{
		// True only when both preferences equal 1; missing keys read as 0, so a fresh install
		// returns false.
		return PlayerPrefs.GetInt ("removeads") == 1 && PlayerPrefs.GetInt ("unlocked") == 1;
	}

	public static void DisableAds()
	{
		PlayerPrefs.SetInt ("removeads", 1);
		PlayerPrefs.Save ();
		isAdsEnabled = false;
	}
	
	public static void Reset()
	{
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins = 0;
	}

}
