/*
 * Exercises the crane stage by building only the objects each script needs, sending the start-up
 * messages and then OnTriggerEnter by hand with chosen colliders. It then asserts which objects
 * show, and checks tags, joints, positions, saved prefs and the loaded scene name. Cargo and Slot
 * build a crane holding a load and a wagon slot with two set-down points, and Joint, Drop and
 * SetDown fetch, drive and check them. Prefs such as "level" and "Truck" are written before
 * anything is built, and PlayerPrefs keeps them in memory for the whole process.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class CraneTests : SceneTest
	{
		[Fact]
		public void ObjectivesShowTheirTextAndTheTargetPointHandsControlToTheCrane()
		{
			PlayerPrefs.SetString("Truck", "SnowPlow1");
			// A two-node path and a hidden SnowPlow1, the train that Truck names.
			ManageVehicles vehicles = Vehicles(Train("SnowPlow1", Path("Path1", 2), false));
			Text text = vehicles.ObjectiveDialogue.GetComponentInChildren<Text>();
			GameObject car = Make("Car");
			car.tag = "car";
			car.AddComponent<BoxCollider>();
			CraneObjective crane = Make<CraneObjective>("Crane");
			crane.CraneObjectivesComponent = new[] { Make("PickBoxes", null, false), Make("PickAnimals", null, false) };
			LevelObjectives first = Make<LevelObjectives>("DriveToCrane");
			// This tag matters below: EnableFirstTarget is expected to react to this object's
			// collider and not to the car's.
			first.tag = "colid";
			first.gameObject.AddComponent<BoxCollider>();
			first.NextObjective = crane.gameObject;
			first.CraneObjective = "PickBoxes";
			first.ObjectiveDialogue = vehicles.ObjectiveDialogue;
			first.Textt = "DRIVE TO THE CRANE.";
			LevelObjectives target = Make<LevelObjectives>("TargetPoint");
			target.tag = "targetpoint";
			target.VehicleMAnager = vehicles.gameObject;
			target.ControlValue = LevelObjectives.ControlTransfer.crane;
			target.CurrentCraneControls = Make("CurrentCraneControls", null, false);
			target.ObjectiveDialogue = vehicles.ObjectiveDialogue;
			target.Textt = "LIFT THE BOXES.";
			EnableFirstTarget enable = Make<EnableFirstTarget>("EnableFirstTarget");
			enable.FirstObject = Make("FirstTarget", null, false);
			Start();
			Assert.True(Shown(vehicles.ObjectiveDialogue));
			Assert.Equal("DRIVE TO THE CRANE.", text.text);

			// Reaching the first objective should show the group that CraneObjective names,
			// PickBoxes, and leave PickAnimals hidden.
			first.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			Assert.True(Shown(crane.CraneObjectivesComponent[0]) && Hidden(crane.CraneObjectivesComponent[1]));
			enable.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			Assert.True(Hidden(enable.FirstObject));
			enable.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
			Assert.True(Shown(enable.FirstObject));

			// At the target point the test expects the new text at font size 25, crane controls
			// shown, and the slider and the target itself hidden.
			target.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			Assert.Equal("LIFT THE BOXES.", text.text);
			Assert.Equal(25, text.fontSize);
			Assert.True(Shown(target.CurrentCraneControls) && Hidden(vehicles.TrainSlider, target.gameObject));
		}

		/// <summary>A crane with its hook, and a load under it whose collider, named name, the slots take.</summary>
		static GameObject Cargo(string name)
		{
			// Crane holds Hook, with a hidden Joint, and Load, a kinematic body tagged as the
			// hook's Tagg, which holds the cargo tagged "cargos"; all sit at the origin, and from
			// the cargo GetComponentInParent reaches Load's Rigidbody and Crane's CraneObjective.
			CraneObjective crane = Make<CraneObjective>("Crane");
			CraneCollisionPoint hook = Make<CraneCollisionPoint>("Hook", crane.gameObject);
			hook.Tagg = "box";
			hook.JointObj = Make("Joint", hook.gameObject, false);
			hook.JointObj.AddComponent<HingeJoint>();
			crane.JointHolder = hook.gameObject;
			GameObject load = Make("Load", crane.gameObject);
			load.tag = "box";
			load.AddComponent<Rigidbody>().isKinematic = true;
			load.AddComponent<BoxCollider>();
			GameObject cargo = Make(name, load);
			cargo.tag = "cargos";
			cargo.AddComponent<BoxCollider>();
			return cargo;
		}

		static CargoCollision Slot()
		{
			// Wagon at z 30 puts the slot at world (0, 2, 30), Placement at (1, 1, 30) and
			// BoxPlacement at (-1, 1, 30), the spots the asserts expect.
			GameObject wagon = Make("Wagon");
			wagon.transform.position = new Vector3(0, 0, 30);
			CargoCollision slot = Make<CargoCollision>("Slot", wagon);
			slot.transform.localPosition = new Vector3(0, 2, 0);
			slot.gameObject.AddComponent<Renderer>();
			slot.gameObject.AddComponent<BoxCollider>();
			slot.PlacementObject = Make("Placement", wagon);
			slot.PlacementObject.transform.localPosition = new Vector3(1, 1, 0);
			slot.PlacementObject_Box = Make("BoxPlacement", wagon);
			slot.PlacementObject_Box.transform.localPosition = new Vector3(-1, 1, 0);
			return slot;
		}

		static void Drop(GameObject cargo, CargoCollision slot) => slot.SendMessage("OnTriggerEnter", cargo.GetComponent<Collider>());
		static GameObject Joint(GameObject cargo) => cargo.GetComponentInParent<CraneObjective>().JointHolder.GetComponent<CraneCollisionPoint>().JointObj;
		/// <summary>
		/// True when the slot's renderer and collider are off and the load's body is kinematic
		/// again.
		/// </summary>
		static bool SetDown(GameObject cargo, CargoCollision slot) => !slot.GetComponent<Renderer>().enabled && !slot.GetComponent<Collider>().enabled && cargo.GetComponentInParent<Rigidbody>().isKinematic;

		[Fact]
		public void HookTakesTheCargoAndTheSlotSetsItDownAndHandsBackTheTrain()
		{
			PlayerPrefs.SetInt("level", 2);
			PlayerPrefs.SetString("Truck", "SnowPlow1");
			ManageVehicles vehicles = Vehicles(Train("SnowPlow1", Path("Path1", 2), false));
			GameObject cargo = Cargo("Containor_to_Pick");
			GameObject load = cargo.transform.parent.gameObject;
			CraneObjective crane = load.GetComponentInParent<CraneObjective>();
			CargoCollision slot = Slot();
			Start();
			// Crane controls go on first, so the drop can be seen handing control back to the
			// train.
			vehicles.ActivateCraneControls();

			// The cargo's collider is tagged "cargos", not "box", so the hook should ignore it;
			// the load's collider matches Tagg and should be attached.
			crane.JointHolder.SendMessage("OnTriggerEnter", cargo.GetComponent<Collider>());
			Assert.True(Hidden(Joint(cargo)));
			crane.JointHolder.SendMessage("OnTriggerEnter", load.GetComponent<Collider>());
			Assert.True(Shown(Joint(cargo)));
			Assert.Same(load.GetComponent<Rigidbody>(), Joint(cargo).GetComponent<HingeJoint>().connectedBody);
			Assert.False(load.GetComponent<Rigidbody>().isKinematic);
			Assert.Equal("cargoNext", load.tag);
			// Expected both to hide the joint and to clear its connected body.
			crane.HideJoints();
			Assert.True(Hidden(Joint(cargo)));
			Assert.Null(Joint(cargo).GetComponent<HingeJoint>().connectedBody);

			// Container cargo should land on Placement, (1, 1, 30), with the load reparented under
			// the wagon like the slot.
			Drop(cargo, slot);
			Assert.True(SetDown(cargo, slot));
			Assert.Same(slot.transform.parent, load.transform.parent);
			Assert.Equal(new Vector3(1, 1, 30), load.transform.position);
			Assert.True(Shown(vehicles.TrainSlider) && Hidden(vehicles.CraneControls));
			Assert.False(slot.enabled);
		}

		[Fact]
		public void EachSlotKindTakesItsCargoAndTheLevelDecidesWhatAPickSlotIs()
		{
			PlayerPrefs.SetInt("level", 4);
			CargoCollision pick = Slot();
			// At level 4 Start should clear the pick tag and leave IsDropAnother off; the tag is
			// restored so the level 2 run can set it.
			pick.IsPick = true;
			pick.tag = "pick";
			pick.SendMessage("Start");
			Assert.Equal("Untagged", pick.tag);
			Assert.False(pick.IsDropAnother);
			pick.tag = "pick";
			PlayerPrefs.SetInt("level", 2);
			pick.SendMessage("Start");
			Assert.True(pick.IsDropAnother);

			pick.NextCargoCollision = Make("NextSlot", null, false);
			GameObject boxes = Cargo("Boxes_ToPick");
			GameObject joint = Joint(boxes);
			// Shown by hand so the drop can be seen hiding it.
			joint.SetActive(true);
			Drop(boxes, pick);
			Assert.True(SetDown(boxes, pick) && Shown(pick.NextCargoCollision) && Hidden(joint));
			// Boxes go to BoxPlacement instead, (-1, 1, 30).
			Assert.Equal(new Vector3(-1, 1, 30), boxes.transform.parent.position);

			PlayerPrefs.SetString("Truck", "SnowPlow1");
			Vehicles(Train("SnowPlow1", Path("Path1", 2), false));
			CargoCollision unload = Slot();
			// An unload slot should set the container at the slot itself, (0, 2, 30), show
			// NextUnload and leave the scene unchanged.
			unload.IsNextUnload = true;
			unload.NextUnloadObject = Make("NextUnload", null, false);
			GameObject container = Cargo("Containor_to_Pick");
			Drop(container, unload);
			Assert.True(SetDown(container, unload) && Shown(unload.NextUnloadObject));
			Assert.Equal(unload.transform.position, container.transform.parent.position);
			Assert.Equal("Untagged", container.tag);
			Assert.Equal("Test", Application.loadedLevelName);

			CargoCollision last = Slot();
			// The last delivery should save LevelComplete and load GameOver.
			last.isLast = last.IsLAstCargoDelievery = true;
			GameObject lastBoxes = Cargo("Boxes_ToPick");
			Drop(lastBoxes, last);
			Assert.True(SetDown(lastBoxes, last));
			Assert.Equal(new Vector3(-1, 1, 30), lastBoxes.transform.parent.position);
			Assert.Equal("Untagged", lastBoxes.transform.parent.tag);
			Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
			Assert.Equal("GameOver", Application.loadedLevelName);
		}
	}
}
