// Does the engine's part for one play of level 1: lays out each scene the scripts load, sends
// their messages, presses what the player would press, and prints what the scripts did.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Keeps the new object's world position, which is the origin, so under a parent at z 30 the
	/// child gets local z -30 until the caller sets localPosition. Inactive objects still join the
	/// scene, but Engine.Send skips them.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent ? parent.transform : null;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Every script gets Awake before any gets OnEnable, and OnEnable before Start. Fields must be
	/// filled first, because AddComponent runs nothing here.
	/// </summary>
	static void Start()
	{
		Console.WriteLine("== scene " + Application.loadedLevelName);
		Engine.Send("Awake", "OnEnable", "Start");
	}

	static void Main()
	{
		Dictionary<string, Action> scenes = new Dictionary<string, Action> {
			["MainMenu"] = MainMenu, ["LevelSelection"] = LevelSelection, ["GamePlay"] = GamePlay, ["GameOver"] = GameOver };
		Application.LoadLevel("MainMenu");
		// Runs four setups, each picked by the name the previous scene's scripts loaded, so the
		// order comes from their LoadLevel calls. A scene that loads nothing reruns, and an
		// unlisted name throws KeyNotFoundException.
		for (int scene = 0; scene < scenes.Count; scene++)
		{
			scenes[Application.loadedLevelName]();
		}
		Console.WriteLine("== next scene: " + Application.loadedLevelName);
	}

	static void MainMenu()
	{
		MainManager manager = Make("MainManager").AddComponent<MainManager>();
		manager.MainMenuCanvas = Make("MainMenuCanvas");
		manager.TruckSelection = Make("TruckSelection");
		CameraSwitcher1 switcher = Make("Switcher", manager.TruckSelection).AddComponent<CameraSwitcher1>();
		// The second plow starts hidden so that only one car shows at first.
		switcher.cars = new[] { Make("SnowPlow1", manager.TruckSelection), Make("SnowPlow2", manager.TruckSelection, false) };
		Start();
		Console.WriteLine("menu shows: " + manager.MainMenuCanvas.activeSelf + ", train choice shows: " + manager.TruckSelection.activeSelf);
		// The menu's Play button opens the train choice.
		manager.MainMenuCanvas.SetActive(false);
		manager.TruckSelection.SetActive(true);
		switcher.SwitchRight();
		// Single throws unless exactly one car is active.
		Console.WriteLine("after SwitchRight the train shown is " + switcher.cars.Single(car => car.activeSelf).name);
		switcher.PlayButton();
		Console.WriteLine("Truck = " + PlayerPrefs.GetString("Truck"));
	}

	static void LevelSelection()
	{
		SelectLevel select = Make("LevelSelection").AddComponent<SelectLevel>();
		select.asCLick = select.gameObject.AddComponent<AudioSource>();
		select.LevelImages = select.images2 = new Sprite[0];
		// Ten buttons, Level1 to Level10, each with a Lock image child, in matching order in both
		// arrays.
		select.levelButtons = Enumerable.Range(1, 10).Select(n => Make("Level" + n).AddComponent<Image>()).ToArray();
		select.locksPerLevelButton = select.levelButtons.Select(button => Make("Lock", button.gameObject).AddComponent<Image>()).ToArray();
		// Both start hidden, so the print after Play shows whether the lock dialog came up.
		select.lockDialouge = Make("LockDialog", null, false);
		select.loading = Make("Loading", null, false);
		select.objectiveText = Make("ObjectiveText").AddComponent<Text>();
		Start();
		Console.WriteLine("UnlockedLevel = " + PlayerPrefs.GetInt("UnlockedLevel"));
		select.SelectGameLevel(2);
		select.PlayButtonAction();
		Console.WriteLine("level 2 chosen, objective \"" + select.objectiveText.text + "\"; Play: lock dialog shows: " + select.lockDialouge.activeSelf);
		select.LockedOkButton();
		select.SelectGameLevel(1);
		Console.WriteLine("level 1 chosen, objective \"" + select.objectiveText.text + "\"; Play");
		select.PlayButtonAction();
	}

	static void GamePlay()
	{
		// Path1 sits at the origin with nodes at z 0, 10, 20, 30 and 40, taken in child order.
		PathWay path = Make("Path1").AddComponent<PathWay>();
		for (int node = 0; node < 5; node++)
		{
			Make("Node" + node, path.gameObject).transform.localPosition = new Vector3(0, 0, 10 * node);
		}
		// Both start hidden; the Single after Start expects start-up to show exactly one of them.
		GameObject[] trains = { Train("SnowPlow1", path), Train("SnowPlow2", path) };
		GameObject level = Make("Level1", null, false);

		ManageVehicles vehicles = Make("VehiclesManager").AddComponent<ManageVehicles>();
		vehicles.gameObject.AddComponent<AudioSource>();
		vehicles.SnowTrains = trains;
		vehicles.SliderMove = Make("Slider").AddComponent<Slider>();
		vehicles.TrainSlider = vehicles.SliderMove.gameObject;
		vehicles.CraneControls = new[] { Make("CraneControls", null, false) };
		vehicles.ObjectiveDialogue = Make("ObjectiveDialogue", null, false);
		vehicles.ObjectiveDialogue.AddComponent<Animation>();
		Text objectiveText = Make("Text", vehicles.ObjectiveDialogue).AddComponent<Text>();

		LevelsMAnage_Trains levels = Make("LevelsManager").AddComponent<LevelsMAnage_Trains>();
		levels.Levels = new[] { level };
		levels.Trains = trains;
		levels.TrainsCams = new[] { Make("Cam1", null, false), Make("Cam2", null, false), Make("Cam3", null, false) };
		Text timer = Make("Timer").AddComponent<Text>();
		timer.gameObject.AddComponent<LevelTime>();

		// Placed under the hidden Level1, then moved onto node 4 at z 40, where the lead wagon's
		// run ends.
		LevelObjectives target = Make("TargetPoint", level).AddComponent<LevelObjectives>();
		target.tag = "targetpoint";
		target.transform.position = path.transform.GetChild(4).position;
		target.VehicleMAnager = vehicles.gameObject;
		target.ControlValue = LevelObjectives.ControlTransfer.crane;
		target.CurrentCraneControls = vehicles.CraneControls[0];
		target.ObjectiveDialogue = vehicles.ObjectiveDialogue;
		target.Textt = "LIFT THE CONTAINER ONTO THE TRAIN.";

		CraneObjective crane = Make("Crane", level).AddComponent<CraneObjective>();
		CraneCollisionPoint hook = Make("Hook", crane.gameObject).AddComponent<CraneCollisionPoint>();
		hook.Tagg = "container";
		hook.JointObj = Make("Joint", hook.gameObject, false);
		hook.JointObj.AddComponent<HingeJoint>();
		crane.JointHolder = hook.gameObject;
		GameObject container = Make("Container", crane.gameObject);
		container.tag = "container";
		container.AddComponent<Rigidbody>().isKinematic = true;
		container.AddComponent<BoxCollider>();
		GameObject cargo = Make("Containor_to_Pick", container);
		cargo.tag = "cargos";
		cargo.AddComponent<BoxCollider>();
		GameObject slot = Make("WagonSlot", level);
		slot.transform.position = new Vector3(0, 2, 36);
		slot.AddComponent<Renderer>();
		slot.AddComponent<BoxCollider>();
		CargoCollision lastSlot = slot.AddComponent<CargoCollision>();
		lastSlot.isLast = lastSlot.IsLAstCargoDelievery = true;

		Start();
		GameObject train = trains.Single(chosen => chosen.activeSelf);
		// Wagon0, the front wagon, gets the "car" tag that VehicleParking compares.
		Transform lead = train.transform.GetChild(0);
		lead.gameObject.tag = "car";
		vehicles.SliderMove.value = 0.5f;
		Console.WriteLine("speed slider at 0.5");
		// Each pass is one 0.02 s frame. At speed 50, say, the lead gains one unit a frame, and
		// its first frame only turns it from node 0 to node 1. It stops within 0.001 of the target
		// or after 500 frames.
		for (int frame = 1; frame <= 500 && lead.position != target.transform.position; frame++)
		{
			// FixedUpdate reaches every script before any gets Update.
			Engine.Send("FixedUpdate", "Update");
			if (frame % 10 == 0)
			{
				Console.WriteLine("frame " + frame + ": wagons at " + string.Join(" ", train.GetComponentsInChildren<TrainWayPointFollow>().Select(w => w.transform.position.z.ToString("0"))) + ", lead wagon's node " + lead.GetComponent<TrainWayPointFollow>().currentNodeIndex + ", timer " + timer.text);
			}
		}
		// No physics runs, so the touch is sent by hand with a BoxCollider added to the lead just
		// now; the hook and slot triggers below work the same way.
		target.SendMessage("OnTriggerEnter", lead.gameObject.AddComponent<BoxCollider>());
		Console.WriteLine("car at the target point: objective \"" + objectiveText.text + "\", slider shows: " + vehicles.TrainSlider.activeSelf + ", crane controls show: " + vehicles.CraneControls[0].activeSelf);
		hook.SendMessage("OnTriggerEnter", container.GetComponent<Collider>());
		Console.WriteLine("hook joint holds " + hook.JointObj.GetComponent<HingeJoint>().connectedBody.name + ", tagged " + container.tag);
		slot.SendMessage("OnTriggerEnter", cargo.GetComponent<Collider>());
		Console.WriteLine("container set down at " + container.transform.position + "; GameOver = " + PlayerPrefs.GetString("GameOver"));
	}

	static GameObject Train(string name, PathWay path)
	{
		GameObject train = Make(name, null, false);
		// The root stays at the origin, and wagons trail at local z 0 to -40. Each first heads for
		// node 0, so all but Wagon0 start behind the track.
		for (int wagon = 0; wagon < 5; wagon++)
		{
			TrainWayPointFollow follow = Make("Wagon" + wagon, train).AddComponent<TrainWayPointFollow>();
			follow.transform.localPosition = new Vector3(0, 0, -10 * wagon);
			follow.path = path;
			follow.objectToMoveTowards = path.transform.GetChild(0);
		}
		return train;
	}

	static void GameOver()
	{
		// Tag, Next and Restart_1 are kept only by name, where GameObject.Find can reach them
		// while active.
		GameOver over = Make("GameOver").AddComponent<GameOver>();
		over.gameObject.AddComponent<AudioSource>();
		Image tag = Make("Tag").AddComponent<Image>();
		GameObject next = Make("Next");
		Make("Restart_1");
		over.restart2 = Make("Restart_2", null, false);
		over.rateUsDialog = Make("RateUs", null, false);
		over.Loading = Make("Loading", null, false);
		Start();
		Console.WriteLine("result tag " + tag.sprite.name + ", Next shows: " + next.activeSelf + ", UnlockedLevel = " + PlayerPrefs.GetInt("UnlockedLevel"));
		over.OnNext();
		Console.WriteLine("Next: level = " + PlayerPrefs.GetInt("level"));
	}
}
