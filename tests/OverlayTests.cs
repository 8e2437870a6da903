/*
 * Checks three pieces: the Arrow that turns toward a path object, the Credits labels drawn in
 * OnGUI, and the GameConstants flags. Each test builds the named objects it needs and drives them
 * through Start, Frames or direct calls.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class OverlayTests : SceneTest
	{
		[Fact]
		public void ArrowPointsAtTheLastPathShowingForTheTask()
		{
			GameObject loading = Make("LV");
			Arrow arrow = Make<Arrow>("Arrow");
			// The arrow sits at the origin, so a target at x = 10 gives a yaw of 90 degrees and
			// one at x = -10 gives -90.
			Make("LoadingPath1").transform.position = new Vector3(-10, 0, 0);
			Make("LoadingPath2").transform.position = new Vector3(0, 0, -10);
			GameObject third = Make("LoadingPath3");
			third.transform.position = new Vector3(10, 0, 0);
			GameObject unloading = Make("UnloadingPath1");
			unloading.transform.position = new Vector3(-10, 0, 0);
			Frames(1);
			Assert.Same(third.transform, arrow.objectToLookAt);
			Assert.Equal(90, arrow.transform.localEulerAngles.y, 3);

			// With LV inactive and UV present, the arrow turns to the unloading path.
			loading.SetActive(false);
			Make("UV");
			Frames(1);
			Assert.Same(unloading.transform, arrow.objectToLookAt);
			Assert.Equal(-90, arrow.transform.localEulerAngles.y, 3);
		}

		[Fact]
		public void CreditsHideTheCursorAndDrawTheirTwoLabels()
		{
			Cursor.visible = true;
			Make<CameraTex>("Credits");
			// Console output is captured only around OnGUI and restored before asserting, so the
			// two lines counted come from the labels.
			TextWriter console = Console.Out;
			StringWriter drawn = new StringWriter();
			Console.SetOut(drawn);
			Start();
			Engine.Send("OnGUI");
			Console.SetOut(console);
			Assert.False(Cursor.visible);
			Assert.Equal(2, drawn.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
		}

		[Fact]
		public void RemovingAdsIsKeptAndResetClearsOnlyTheRunFlags()
		{
			Assert.False(GameConstants.isRestoreButtonDisabled());
			GameConstants.DisableAds();
			Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
			Assert.False(GameConstants.isAdsEnabled);
			Assert.False(GameConstants.isRestoreButtonDisabled());
			PlayerPrefs.SetInt("unlocked", 1);
			// The restore button is disabled by the unlocked key, not by removeads.
			Assert.True(GameConstants.isRestoreButtonDisabled());
			// PlayerPrefs.DeleteAll in the constructor does not touch static fields, so the flag
			// is set back to true here.
			GameConstants.isAdsEnabled = true;

			GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
			GameConstants.totalCoins = 5;
			GameConstants.levelNo = 3;
			GameConstants.Reset();
			Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
			Assert.Equal(0, GameConstants.totalCoins);
			Assert.Equal(3, GameConstants.levelNo);
		}
	}
}
