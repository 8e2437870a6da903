/*
 * Exercises level start-up, the slider and crane hand-over, waypoint following, the countdown and
 * the train cameras, each on a small scene from SceneTest helpers stepped with Frames.
 * Time.deltaTime is set by hand where the countdown needs whole seconds; being static, it carries
 * into later code in the same process.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class LevelTests : SceneTest
	{
		static GameObject[] Cameras() => new[] { Make("Cam1", null, false), Make("Cam2", null, false), Make("Cam3", null, false) };

		[Fact]
		public void ChosenLevelAndTrainStartAndTheSliderDrivesEveryWagon()
		{
			// Level 2 with SnowPlow2 expects the second level, train and camera shown and the rest
			// hidden.
			PlayerPrefs.SetInt("level", 2);
			PlayerPrefs.SetString("Truck", "SnowPlow2");
			PathWay path = Path("Path1", 5);
			GameObject[] trains = { Train("SnowPlow1", path, false), Train("SnowPlow2", path, false) };
			ManageVehicles vehicles = Vehicles(trains);
			LevelsMAnage_Trains levels = Make<LevelsMAnage_Trains>("LevelsManager");
			levels.Levels = new[] { Make("Level1", null, false), Make("Level2", null, false) };
			levels.Trains = trains;
			levels.TrainsCams = Cameras();
			Start();
			Assert.True(Shown(levels.Levels[1], trains[1], levels.TrainsCams[1]));
			Assert.True(Hidden(levels.Levels[0], trains[0], levels.TrainsCams[0], levels.TrainsCams[2]));

			vehicles.SliderMove.value = 0.5f;
			// The expected values fit 0.02 s frames with nodes one unit apart. At speed 50 a wagon
			// moves one unit a frame, the first frame only retargets from node 0, and frames two
			// and three reach z 1 and z 2.
			Frames(3);
			Assert.All(Wagons(trains[1]), wagon => Assert.Equal(50, wagon.speed));
			Assert.Equal(new Vector3(0, 0, 2), trains[1].transform.GetChild(0).position);

			// Handing over to the crane should hide the slider, zero it and stop every wagon.
			vehicles.ActivateCraneControls();
			Assert.True(Hidden(vehicles.TrainSlider));
			Assert.Equal(0, vehicles.SliderMove.value);
			Assert.All(Wagons(trains[1]), wagon => Assert.Equal(0, wagon.speed));
			vehicles.ActivateTrainControls();
			Assert.True(Shown(vehicles.TrainSlider));
			vehicles.HideAllCraneControls();
			Assert.True(Hidden(vehicles.CraneControls));
			vehicles.ObjectiveDialogue.SetActive(true);
			vehicles.ObjectiveDialogueOk();
			Assert.True(Hidden(vehicles.ObjectiveDialogue));
		}

		[Fact]
		public void LevelsThreeSixAndNineStartTheTrainAtTheOtherPositionOnTheSecondPath()
		{
			PlayerPrefs.SetInt("level", 3);
			PlayerPrefs.SetString("Truck", "SnowPlow3");
			GameObject train = Train("SnowPlow3", Path("Path1", 2), false);
			Vehicles(train);
			LevelsMAnage_Trains levels = Make<LevelsMAnage_Trains>("LevelsManager");
			levels.Levels = new[] { Make("Level1"), Make("Level2"), Make("Level3", null, false) };
			levels.Trains = new[] { train };
			levels.TrainsCams = Cameras();
			// Level 3 should move the train to OtherStart's position and angles and put every
			// wagon on Path2, heading for its first node.
			levels.TrainPositions = new[] { Make("OtherStart") };
			levels.TrainPositions[0].transform.position = new Vector3(5, 0, 0);
			levels.TrainPositions[0].transform.localEulerAngles = new Vector3(0, 90, 0);
			levels.Path2 = Path("Path2", 2);
			Start();
			Assert.True(Shown(levels.TrainsCams[2]));
			Assert.Equal(new Vector3(5, 0, 0), train.transform.position);
			Assert.Equal(new Vector3(0, 90, 0), train.transform.localEulerAngles);
			Assert.All(Wagons(train), wagon => Assert.Same(levels.Path2, wagon.path));
			Assert.All(Wagons(train), wagon => Assert.Same(levels.Path2.transform.GetChild(0), wagon.objectToMoveTowards));
		}

		[Fact]
		public void WagonStepsThroughTheNodesAndStaysAtTheLast()
		{
			TrainWayPointFollow wagon = Wagons(Train("Train", Path("Path", 3)))[0];
			wagon.speed = 50;
			// Same trace on three nodes: after two frames the wagon is at z 1 heading for node 2,
			// and five more leave it at z 2, where the index cannot pass the last node.
			Frames(2);
			Assert.Equal(2, wagon.currentNodeIndex);
			Assert.Equal(new Vector3(0, 0, 1), wagon.transform.position);
			Frames(5);
			Assert.Equal(2, wagon.currentNodeIndex);
			Assert.Equal(new Vector3(0, 0, 2), wagon.transform.position);
		}

		static Text Timer(int level)
		{
			PlayerPrefs.SetInt("level", level);
			Text timer = Make<Text>("Timer");
			timer.gameObject.AddComponent<LevelTime>();
			Start();
			return timer;
		}

		[Fact]
		public void CountdownShowsTheTimeLeftAndFailsTheLevelAtZero()
		{
			Text timer = Timer(1);
			// Zero delta lets one frame show level 1's full 500 s as 8:20; 435 s more leaves 65 s,
			// shown as 1:5 with unpadded seconds, and a final 65 s reaches zero.
			Time.deltaTime = 0;
			Frames(1);
			Assert.Equal("8:20", timer.text);
			Time.deltaTime = 435;
			Frames(1);
			Assert.Equal("1:5", timer.text);
			Assert.Equal("Test", Application.loadedLevelName);
			Time.deltaTime = 65;
			Frames(1);
			Assert.Equal("LevelFail", PlayerPrefs.GetString("GameOver"));
			Assert.Equal("GameOver", Application.loadedLevelName);
		}

		[Fact]
		public void LevelZeroHasMoreTimeAndAnUnknownLevelNone()
		{
			Text timer = Timer(0);
			Time.deltaTime = 0;
			Frames(1);
			// Level 0 expects 1000 s, shown as 16:40 and saved as Time; level 11, on a fresh
			// scene, expects GameOver after one frame.
			Assert.Equal("16:40", timer.text);
			Assert.Equal(1000, PlayerPrefs.GetInt("Time"));

			Application.LoadLevel("Test");
			Timer(11);
			Frames(1);
			Assert.Equal("GameOver", Application.loadedLevelName);
		}

		[Fact]
		public void TrainCamerasSwitchToTheNextAndWrapToTheFirst()
		{
			Make("VehiclesManager").AddComponent<AudioSource>();
			TrainCameras cameras = Make<TrainCameras>("TrainCameras");
			cameras.cams = Cameras();
			cameras.cams[0].SetActive(true);
			Start();
			// One switch goes from camera 0 to 1; two more pass camera 2 and wrap back to 0.
			cameras.Switch();
			Assert.True(Shown(cameras.cams[1]) && Hidden(cameras.cams[0], cameras.cams[2]));
			cameras.Switch();
			cameras.Switch();
			Assert.True(Shown(cameras.cams[0]) && Hidden(cameras.cams[1], cameras.cams[2]));
		}
	}
}
