/*
 * Checks the main menu, the truck choice and the level selection screens. Each test builds their
 * objects in code, sends the start messages and presses their buttons. The first test covers
 * MainManager and CameraSwitcher1. The other two build a SelectLevel through the LevelSelection
 * helper and read the results from PlayerPrefs, the loaded level, and which lock and dialog
 * objects are active. The static SelectLevel.BackToTruckSelectionCheck decides which screen
 * MainManager opens on. The constructor does not reset it, so each test sets or checks it itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MenuTests : SceneTest
	{
		[Fact]
		public void MenuOrTrainChoiceOpensAndPlayStoresTheTrain()
		{
			// The flag is set to 1 before Start because MainManager reads it there, as the resend
			// of Start below shows. With 1 it should open truck selection rather than the main
			// menu.
			SelectLevel.BackToTruckSelectionCheck = 1;
			MainManager manager = Make<MainManager>("MainManager");
			manager.MainMenuCanvas = Make("MainMenuCanvas");
			manager.TruckSelection = Make("TruckSelection");
			CameraSwitcher1 switcher = Make<CameraSwitcher1>("Switcher", manager.TruckSelection);
			// Only the first car starts active, so the switcher begins on it and SwitchRight moves
			// to the second.
			switcher.cars = new[] { Make("SnowPlow1", manager.TruckSelection), Make("SnowPlow2", manager.TruckSelection, false) };
			switcher.MainMenuItems = manager.MainMenuCanvas;
			switcher.MainCam = Make("MainCam", null, false);
			Start();
			Assert.True(Hidden(manager.MainMenuCanvas) && Shown(manager.TruckSelection));

			switcher.SwitchRight();
			Assert.True(Hidden(switcher.cars[0]) && Shown(switcher.cars[1]));
			switcher.SwitchLeft();
			Assert.True(Shown(switcher.cars[0]) && Hidden(switcher.cars[1]));
			// This leaves the second car shown, so PlayButton below stores its name under the
			// Truck key.
			switcher.SwitchRight();
			switcher.BackButton();
			Assert.True(Shown(manager.MainMenuCanvas, switcher.MainCam) && Hidden(manager.TruckSelection));
			switcher.PlayButton();
			Assert.Equal("SnowPlow2", PlayerPrefs.GetString("Truck"));
			Assert.Equal("LevelSelection", Application.loadedLevelName);

			// Clearing the flag and sending Start again tests the other branch: main menu shown,
			// truck selection hidden.
			SelectLevel.BackToTruckSelectionCheck = 0;
			manager.SendMessage("Start");
			Assert.True(Shown(manager.MainMenuCanvas) && Hidden(manager.TruckSelection));
		}

		/// <summary>
		/// Builds a SelectLevel with the given number of level images but always ten buttons, each
		/// with a Lock child, then starts it. An active Lock child marks that button's level as
		/// locked.
		/// </summary>
		static SelectLevel LevelSelection(int levelImages)
		{
			SelectLevel select = Make<SelectLevel>("LevelSelection");
			select.asCLick = select.gameObject.AddComponent<AudioSource>();
			select.LevelImages = Enumerable.Range(1, levelImages).Select(level => new Sprite { name = "Level" + level }).ToArray();
			select.images2 = new Sprite[0];
			select.mainImage = Make<Image>("MainImage");
			select.levelButtons = Enumerable.Range(1, 10).Select(level => Make<Image>("Button" + level)).ToArray();
			select.locksPerLevelButton = select.levelButtons.Select(button => Make<Image>("Lock", button.gameObject)).ToArray();
			select.lockDialouge = Make("LockDialog", null, false);
			select.loading = Make("Loading", null, false);
			select.objectiveText = Make<Text>("ObjectiveText");
			Start();
			return select;
		}

		/// <summary>
		/// Levels count from 1, so level 1 reads the first button's lock.
		/// </summary>
		static bool Locked(SelectLevel select, int level) => select.locksPerLevelButton[level - 1].gameObject.activeSelf;

		[Fact]
		public void LevelSelectionUnlocksTheFirstLevelMovesTheChoiceAndPlays()
		{
			SelectLevel select = LevelSelection(10);
			// With PlayerPrefs cleared, Start leaves level 1 as the only unlocked level.
			Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
			Assert.True(!Locked(select, 1) && Locked(select, 2));

			select.RightButton();
			Assert.Equal("Level2", select.mainImage.sprite.name);
			Assert.Equal(Color.gray, select.levelButtons[1].color);
			Assert.Equal(Color.white, select.levelButtons[0].color);
			Assert.Equal("-Park Drill \n-Drill 1 Stone", select.objectiveText.text);
			select.LeftButton();
			Assert.Equal("-Park Drill", select.objectiveText.text);

			// Level 2 is locked, so play shows the lock dialog and loads nothing, and the
			// constructor's Test scene stays loaded.
			select.SelectGameLevel(2);
			select.PlayButtonAction();
			Assert.True(Shown(select.lockDialouge));
			Assert.Equal("Test", Application.loadedLevelName);
			select.LockedOkButton();
			Assert.True(Hidden(select.lockDialouge));

			select.SelectGameLevel(1);
			select.PlayButtonAction();
			Assert.Equal(1, PlayerPrefs.GetInt("level"));
			Assert.Equal("GamePlay", Application.loadedLevelName);

			// Back sets the static flag to 1, which the first test shows makes MainManager reopen
			// truck selection.
			select.backButtonAction();
			Assert.Equal(1, SelectLevel.BackToTruckSelectionCheck);
			Assert.Equal("MainMenu", Application.loadedLevelName);
			select.LoadLevel(3);
			Assert.Equal(3, Application.loadedLevel);
		}

		[Fact]
		public void ChoiceStaysWithinTheLevelsAndOnlyUnlockedLevelsPlay()
		{
			PlayerPrefs.SetInt("UnlockedLevel", 3);
			SelectLevel select = LevelSelection(4);
			Assert.True(!Locked(select, 3) && Locked(select, 4));
			// Pressing left on the first level stays there, and five presses right stop at Level4,
			// the last of four images.
			select.LeftButton();
			Assert.Equal("Level1", select.mainImage.sprite.name);
			for (int press = 0; press < 5; press++)
			{
				select.RightButton();
			}
			Assert.Equal("Level4", select.mainImage.sprite.name);

			select.PlayButtonAction();
			Assert.True(Shown(select.lockDialouge));
			select.LockedOkButton();
			select.LeftButton();
			select.PlayButtonAction();
			Assert.Equal(3, PlayerPrefs.GetInt("level"));
			Assert.Equal("GamePlay", Application.loadedLevelName);

			// GameOver unlocks level 11 once level 10 is beaten.
			Application.LoadLevel("Test");
			// An unlocked value of 11 is past the ten buttons, yet level 10 still shows unlocked
			// and the choice still starts at level 1.
			PlayerPrefs.SetInt("UnlockedLevel", 11);
			select = LevelSelection(10);
			select.RightButton();
			Assert.True(!Locked(select, 10) && select.objectiveText.text == "-Park Drill \n-Drill 1 Stone");
		}
	}
}
