/*
 * Checks the task scene: GameControls answering its buttons, GamePlay ending each task, the
 * vehicle and crane scripts, and the objective texts. The current task is a GameObject whose name
 * is a short code such as DT, LV, UV, LA, LB, UA or UB, and tests rename or create it to change
 * tasks. Most checks read which objects are active after OnOK, a button call or some frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The task scene: GameControls and GamePlay with the objects they look up.</summary>
	public class TaskTests : SceneTest
	{
		readonly GameControls controls;
		readonly GamePlay play;
		readonly GameObject objective;
		readonly GameObject crane;
		readonly CraneBaseRotation craneBase;

		public TaskTests()
		{
			Make("VehiclesManager").AddComponent<AudioSource>();
			objective = Make("Objective");
			Make<Text>("ObjectiveText", objective);
			controls = Make<GameControls>("GameControls");
			controls.pauseMenu = Make("PauseMenu", null, false);
			controls.pauseButton = Make("PauseButton");
			PathWay path = Path("TrainPath", 21);
			// OnOK later moves the train to this x = 3 position, as the DT case checks.
			path.transform.position = new Vector3(3, 0, 0);
			controls.trainPaths = new[] { path.transform };
			controls.cargoTrain = Train("CargoTrain", path).transform;
			controls.cameraView = Make("CameraView", null, false).transform;
			for (int view = 1; view <= 3; view++)
			{
				Make("View" + view, controls.cameraView.gameObject, view == 1);
			}
			controls.speedSlider = Make<Slider>("Slider", null, false);
			// All four vehicles start inactive with rigidbodies, and the LV case later marks three
			// of them as kinematic.
			controls.vehicles = Enumerable.Range(1, 4).Select(vehicle => Make("Vehicle" + vehicle, null, false)).ToArray();
			foreach (GameObject vehicle in controls.vehicles)
			{
				vehicle.AddComponent<Rigidbody>();
			}
			controls.vehicleCamera = Make("VehicleCamera", null, false);
			controls.vehicleControls = Make("VehicleControls", null, false);
			controls.bridge = Make("Bridge", null, false);
			controls.crane = crane = Make("Crane", null, false);
			craneBase = Make<CraneBaseRotation>("Base", crane);
			// At speed 50 with the 0.02 step and an axis value of 1, the base turns one degree a
			// frame.
			craneBase.axis = "CraneTurn";
			craneBase.speed = 50;
			Make<CraneArmRotation>("Arm", crane).axis = "CraneLift";
			Make<CraneArmInOut>("ArmInOut", crane).axis = "CraneReach";
			controls.craneControls = Make("CraneControls", null, false);
			controls.craneCamera = Make("CraneCamera", null, false);
			controls.mainCamera = Make("MainCamera");
			controls.animalsBox = Make("AnimalsBox", null, false);
			controls.boxesBox = Make("BoxesBox", null, false);
			controls.animals = Make("Animals", null, false);
			controls.boxes = Make("Boxes", null, false);
			controls.tempAnimals = Make("TempAnimals");
			controls.tempBoxes = Make("TempBoxes");
			play = Make<GamePlay>("GamePlay");
			play.cargoTrain = controls.cargoTrain;
			play.loadingPaths = Enumerable.Range(1, 3).Select(n => Make("LoadingPath" + n, null, false)).ToArray();
			play.unloadingPaths = Enumerable.Range(1, 3).Select(n => Make("UnloadingPath" + n, null, false)).ToArray();
		}

		GameObject View(int view) => controls.cameraView.GetChild(view - 1).gameObject;
		/// <summary>
		/// True when, of the three views, only the given one is active.
		/// </summary>
		bool OnlyView(int view) => Enumerable.Range(1, 3).All(other => View(other).activeSelf == (other == view));
		bool CranePartsEnabled() => crane.GetComponentInChildren<CraneBaseRotation>().enabled && crane.GetComponentInChildren<CraneArmRotation>().enabled && crane.GetComponentInChildren<CraneArmInOut>().enabled;
		string ObjectiveText() => objective.GetComponentInChildren<Text>().text;

		/// <summary>
		/// OnOK hides the objective, as the DT case asserts, so Ok shows it again before each call.
		/// </summary>
		void Ok()
		{
			objective.SetActive(true);
			controls.OnOK();
		}

		[Fact]
		public void PauseFreezesTimeAndTheCameraCyclesTheViews()
		{
			Start();
			controls.OnPause();
			Assert.Equal(0, Time.timeScale);
			Assert.True(Shown(controls.pauseMenu) && Hidden(controls.pauseButton));
			objective.SetActive(false);
			// While paused, the camera button leaves view 1 on.
			controls.OnCamera();
			Assert.True(OnlyView(1));
			controls.OnResume();
			Assert.Equal(1, Time.timeScale);
			Assert.True(Hidden(controls.pauseMenu) && Shown(controls.pauseButton));
			objective.SetActive(true);
			// With the objective shown the button also does nothing, so views cycle only when not
			// paused and the objective is hidden.
			controls.OnCamera();
			Assert.True(OnlyView(1));

			objective.SetActive(false);
			controls.OnCamera();
			Assert.True(OnlyView(2));
			// Two more presses go to view 3 and then wrap back to view 1.
			controls.OnCamera();
			controls.OnCamera();
			Assert.True(OnlyView(1));

			// A slider value of 0.3 becomes a wagon speed of 30, a scale of 100.
			controls.speedSlider.value = 0.3f;
			controls.OnSlider();
			Assert.All(Wagons(controls.cargoTrain.gameObject), wagon => Assert.Equal(30, wagon.speed, 3));
			controls.PlayButtonSound(null);

			// OnRestart resumes time and reloads the current level index, 4, and OnHome loads
			// index 2.
			Application.loadedLevel = 4;
			controls.OnPause();
			controls.OnRestart();
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(4, Application.loadedLevel);
			controls.OnHome();
			Assert.Equal(2, Application.loadedLevel);
		}

		[Fact]
		public void GearRaceAndBrakeDriveTheVehicle()
		{
			Image gear = Make<Image>("Gear");
			// OnGear swaps this Drive sprite for one named Reverse and back again.
			gear.sprite = Resources.Load<Sprite>("2D/Drive");
			VehicleDrive vehicle = Make<VehicleDrive>("Vehicle");
			vehicle.speed = 10;
			Start();
			// Holding race for one frame at speed 10 moves the vehicle 10 × 0.02 = 0.2 along z.
			controls.OnRaceDown();
			Frames(1);
			Assert.Equal(new Vector3(0, 0, 0.2f), vehicle.transform.position);
			controls.OnBrakeDown();
			Frames(1);
			Assert.Equal(new Vector3(0, 0, 0.2f), vehicle.transform.position);
			controls.OnBrakeUp();
			controls.OnGear(gear);
			Assert.Equal("Reverse", gear.sprite.name);
			// In reverse the same frame moves it 0.2 back to the origin, and once race is released
			// it no longer moves.
			controls.OnRaceDown();
			Frames(1);
			Assert.Equal(new Vector3(0, 0, 0), vehicle.transform.position);
			controls.OnRaceUp();
			Frames(1);
			Assert.Equal(new Vector3(0, 0, 0), vehicle.transform.position);
			controls.OnGear(gear);
			Assert.Equal("Drive", gear.sprite.name);
		}

		[Fact]
		public void TasksComeOneByOneAndEachEndsWhenItsGoalIsMet()
		{
			// With level 2 chosen, Start shows Level2 and its DT task and keeps LV hidden until DT
			// ends.
			PlayerPrefs.SetInt("level", 2);
			GameObject levels = Make("Levels");
			Make("Level1", levels, false);
			GameObject level = Make("Level2", levels, false);
			GameObject drive = Make("DT", level, false);
			GameObject load = Make("LV", level, false);
			Make<GameObjectives>("GameObjectives").objectiveDialog = objective.transform;
			GameObject car = Make("Car");
			car.tag = "car";
			car.AddComponent<BoxCollider>();
			VehicleParking parking = Make<VehicleParking>("Parking");
			Start();
			Assert.True(Shown(level, drive) && Hidden(load));
			Assert.Equal("DRIVE TRAIN TO CHECKPOINT.", ObjectiveText());

			controls.OnOK();
			// At speed 50 the wagons get 25 frames to run the 21-node path. Ending DT hides DT and
			// the slider and shows LV with its objective.
			controls.speedSlider.value = 0.5f;
			controls.OnSlider();
			Frames(25);
			Assert.True(Hidden(drive, controls.speedSlider.gameObject) && Shown(load, objective));
			Assert.Equal("LOAD VEHICLE TO TRAIN.", ObjectiveText());

			controls.OnOK();
			Frames(1);
			Assert.True(Shown(load, play.loadingPaths[0]));
			// The parking trigger gets the car's tagged collider, and one more frame lets GamePlay
			// end LV.
			parking.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			Frames(1);
			Assert.True(Hidden(load, controls.vehicleControls));
		}

		[Fact]
		public void OkSetsUpEachTaskType()
		{
			// This one task object is renamed to try each code against the same controls.
			GameObject task = Make("DT");
			Start();
			controls.OnOK();
			Assert.True(Hidden(objective));
			Assert.Equal(new Vector3(3, 0, 0), controls.cargoTrain.position);
			Assert.Equal(new Vector3(0, 0, -39.15f), controls.cargoTrain.GetChild(4).localPosition);
			// Every wagon is reset: enabled, stopped, at node 0 and aimed at the first path's
			// first node.
			Assert.All(Wagons(controls.cargoTrain.gameObject), wagon => Assert.True(wagon.enabled && wagon.speed == 0 && wagon.currentNodeIndex == 0 && wagon.objectToMoveTowards == controls.trainPaths[0].GetChild(0)));
			Assert.True(Shown(controls.speedSlider.gameObject, controls.cameraView.gameObject) && Hidden(controls.mainCamera, controls.crane, controls.bridge));

			task.name = "LV";
			// With the first three vehicles kinematic, LV shows the fourth along with the vehicle
			// controls, bridge and vehicle camera.
			for (int vehicle = 0; vehicle < 3; vehicle++)
			{
				controls.vehicles[vehicle].GetComponent<Rigidbody>().isKinematic = true;
			}
			Ok();
			Assert.True(Shown(controls.vehicles[3], controls.vehicleControls, controls.bridge, controls.vehicleCamera));
			Assert.True(Hidden(controls.vehicles[0], controls.vehicles[1], controls.vehicles[2], controls.cameraView.gameObject));

			task.name = "UV";
			// The controls are hidden first, so the check sees UV show them again.
			controls.vehicleControls.SetActive(false);
			Ok();
			Assert.True(Shown(controls.vehicleControls));

			task.name = "LA";
			Ok();
			Assert.True(Shown(controls.crane, controls.craneControls, controls.craneCamera, controls.animalsBox) && Hidden(controls.boxesBox, controls.vehicleCamera));

			task.name = "UB";
			// One crane part is disabled first, to check that UB enables all three again.
			crane.GetComponentInChildren<CraneArmInOut>().enabled = false;
			Ok();
			Assert.True(CranePartsEnabled());
			Assert.True(Shown(controls.boxes) && Hidden(controls.tempBoxes, controls.animals));
		}

		[Fact]
		public void GamePlayEndsEachTaskWhenItsGoalIsMetAndShowsThePathsInTurn()
		{
			GameObject car = Make("Car");
			car.tag = "car";
			car.AddComponent<BoxCollider>();
			VehicleParking parking = Make<VehicleParking>("Parking");
			BoxLoading payload = Make<BoxLoading>("Payload");
			payload.animals = Make("WagonAnimals", null, false);
			payload.boxes = Make("WagonBoxes", null, false);
			Collider wagon = Make("bogi1").AddComponent<BoxCollider>();
			Collider ground = Make("Terrain").AddComponent<BoxCollider>();
			GameObject task = Make("LV");
			controls.vehicleControls.SetActive(true);
			Start();
			// While the objective is showing, no loading path appears.
			Frames(1);
			Assert.True(Hidden(play.loadingPaths[0]));

			objective.SetActive(false);
			Frames(1);
			Assert.True(Shown(play.loadingPaths[0]) && Hidden(play.loadingPaths[1]));
			// Ending LV hides the task and the vehicle controls, shows the next loading path and
			// clears the static vehicleLoaded flag.
			parking.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			Frames(1);
			Assert.True(Hidden(task, controls.vehicleControls) && Shown(play.loadingPaths[1]));
			Assert.False(VehicleParking.vehicleLoaded);

			task = Make("UV");
			controls.vehicleControls.SetActive(true);
			Frames(1);
			Assert.True(Shown(play.unloadingPaths[0]));
			parking.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			Frames(1);
			Assert.True(Hidden(task, controls.vehicleControls) && Shown(play.unloadingPaths[1]));

			task = Make("LB");
			crane.SetActive(true);
			controls.craneControls.SetActive(true);
			// One frame at axis 1 turns the base 50 × 0.02 = 1 degree.
			Input.SetAxis("CraneTurn", 1);
			Frames(1);
			Assert.Equal(1, craneBase.transform.localEulerAngles.y, 3);
			// A collider named bogi1 shows the wagon's boxes, keeps its animals hidden and hides
			// the payload.
			payload.SendMessage("OnTriggerEnter", wagon);
			Assert.True(Shown(payload.boxes) && Hidden(payload.animals, payload.gameObject));
			// Over two frames the angle reaches only 2, not 3, since ending LB disables all three
			// crane parts.
			Frames(2);
			Assert.True(Hidden(task, controls.craneControls));
			Assert.Equal(2, craneBase.transform.localEulerAngles.y, 3);
			Assert.False(crane.GetComponentInChildren<CraneBaseRotation>().enabled || crane.GetComponentInChildren<CraneArmRotation>().enabled || crane.GetComponentInChildren<CraneArmInOut>().enabled);
			// Input axes are static, so this one is set back to 0.
			Input.SetAxis("CraneTurn", 0);

			task = Make("UA");
			// A collider named Terrain ends UA on the next frame and clears the static boxUnloaded
			// flag.
			payload.SendMessage("OnTriggerEnter", ground);
			Frames(1);
			Assert.True(Hidden(task));
			Assert.False(BoxLoading.boxUnloaded);
		}

		[Fact]
		public void ObjectiveTextFollowsTheTaskCode()
		{
			GameObjectives objectives = Make<GameObjectives>("GameObjectives");
			// The prefixed name Task_DT still gives the DT text, and the unknown code Bonus gives
			// null.
			Assert.Equal("DRIVE TRAIN TO CHECKPOINT.", objectives.ObjectiveText("Task_DT"));
			Assert.Equal("LOAD VEHICLE TO TRAIN.", objectives.ObjectiveText("LV"));
			Assert.Equal("UNLOAD VEHICLE FROM TRAIN.", objectives.ObjectiveText("UV"));
			Assert.Equal("LOAD ANIMALS TO TRAIN.", objectives.ObjectiveText("LA"));
			Assert.Equal("UNLOAD ANIMALS FROM TRAIN.", objectives.ObjectiveText("UA"));
			Assert.Equal("LOAD BOXES TO TRAIN.", objectives.ObjectiveText("LB"));
			Assert.Equal("UNLOAD BOXES FROM TRAIN.", objectives.ObjectiveText("UB"));
			Assert.Null(objectives.ObjectiveText("Bonus"));
		}
	}
}
