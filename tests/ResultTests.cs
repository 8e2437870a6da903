/*
 * Checks the result screen GameOver shows after a win or a fail, read from the GameOver, level and
 * UnlockedLevel PlayerPrefs. The Result helper reloads the GameOver scene, writes those keys, lays
 * out the named objects and fields, and starts it. The tests then read which buttons can still be
 * found, the Tag sprite name, the stored keys and the loaded level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class ResultTests : SceneTest
	{
		static GameOver Result(string outcome, int level, int unlockedLevel)
		{
			Application.LoadLevel("GameOver");
			PlayerPrefs.SetString("GameOver", outcome);
			PlayerPrefs.SetInt("level", level);
			PlayerPrefs.SetInt("UnlockedLevel", unlockedLevel);
			GameOver over = Make<GameOver>("GameOver");
			over.gameObject.AddComponent<AudioSource>();
			Make<Image>("Tag");
			Make("Restart_1");
			Make("Next");
			// These three start inactive and are passed in through fields. Tag, Restart_1 and Next
			// are only named, and the tests look them up by name.
			over.restart2 = Make("Restart_2", null, false);
			over.rateUsDialog = Make("RateUs", null, false);
			over.Loading = Make("Loading", null, false);
			Start();
			return over;
		}

		static string Tag() => GameObject.Find("Tag").GetComponent<Image>().sprite.name;
		/// <summary>
		/// GameObject.Find skips inactive objects, so Next and Restart_1 count as gone whether they
		/// are hidden or destroyed.
		/// </summary>
		static bool OnlyRestart(GameOver over) => !GameObject.Find("Next") && !GameObject.Find("Restart_1") && over.restart2.activeSelf;

		[Fact]
		public void CompleteScreenUnlocksTheNextLevelAndItsButtonsWork()
		{
			GameOver over = Result("LevelComplete", 1, 1);
			Assert.Equal("Complete", Tag());
			Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
			Assert.True(GameObject.Find("Next") && Hidden(over.restart2, over.rateUsDialog));

			over.OnHome();
			Assert.Equal(1, Application.loadedLevel);
			Assert.True(Shown(over.Loading));
			over.OnRestart();
			Assert.Equal("GamePlay", Application.loadedLevelName);
			Assert.Equal(1, PlayerPrefs.GetInt("level"));
			over.OnNext();
			Assert.Equal(2, PlayerPrefs.GetInt("level"));

			over.rateUsDialog.SetActive(true);
			over.OnFeedback();
			Assert.True(Hidden(over.rateUsDialog));
			over.rateUsDialog.SetActive(true);
			over.OnCross();
			Assert.True(Hidden(over.rateUsDialog));
			Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
			over.rateUsDialog.SetActive(true);
			over.OnReview();
			Assert.True(Hidden(over.rateUsDialog));
			Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		}

		[Fact]
		public void ReplaysUnlockNothingEveryThirdWinAsksForARatingAndFailOffersOnlyRestart()
		{
			// Beating level 1 when level 2 is already unlocked stores nothing new.
			GameOver over = Result("LevelComplete", 1, 2);
			Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
			// The helper's Start counts as the first win. The third Start shows the rating dialog
			// and resets CallRU to 0. After OnReview sets RateUs, later wins no longer show it.
			over.SendMessage("Start");
			Assert.True(Hidden(over.rateUsDialog));
			over.SendMessage("Start");
			Assert.True(Shown(over.rateUsDialog));
			Assert.Equal(0, PlayerPrefs.GetInt("CallRU"));
			over.OnReview();
			for (int win = 0; win < 3; win++)
			{
				over.SendMessage("Start");
			}
			Assert.True(Hidden(over.rateUsDialog));

			// Level 10 offers no Next, and a fail offers only Restart_2 and unlocks nothing.
			over = Result("LevelComplete", 10, 10);
			Assert.Equal("Complete", Tag());
			Assert.True(OnlyRestart(over));

			over = Result("LevelFail", 3, 3);
			Assert.Equal("Fail", Tag());
			Assert.True(OnlyRestart(over));
			Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		}
	}
}
