/*
 * Gives every test class a common base that resets shared state and builds scenes in code. xUnit
 * creates a new instance for each test, so the constructor runs before every test. The static
 * helpers create named objects and components, send messages through Engine.Send in start and
 * frame order, and build paths, trains and a vehicles manager for the tests to wire into scripts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Each test starts from cleared PlayerPrefs and a fresh scene, lays out what the scripts look
	/// up, and sends their messages as the engine would.
	/// </summary>
	public abstract class SceneTest
	{
		protected SceneTest()
		{
			PlayerPrefs.DeleteAll();
			Application.LoadLevel("Test");
			// A fixed step makes movement exact: a speed of 10 moves 0.2 in one frame.
			Time.deltaTime = 0.02f;
		}

		protected static GameObject Make(string name, GameObject parent = null, bool active = true)
		{
			GameObject made = new GameObject(name);
			made.transform.parent = parent ? parent.transform : null;
			made.SetActive(active);
			return made;
		}

		protected static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
		{
			return Make(name, parent, active).AddComponent<T>();
		}

		/// <summary>
		/// Awake and OnEnable go before Start, so set-up done there is in place when Start reads
		/// it.
		/// </summary>
		protected static void Start() => Engine.Send("Awake", "OnEnable", "Start");

		protected static void Frames(int count)
		{
			for (int frame = 0; frame < count; frame++)
			{
				Engine.Send("FixedUpdate", "Update");
			}
		}

		protected static PathWay Path(string name, int nodes)
		{
			PathWay path = Make<PathWay>(name);
			// Nodes are child objects one unit apart along local z, from 0 to nodes - 1, so a
			// 21-node path spans 20 units.
			for (int node = 0; node < nodes; node++)
			{
				Make("Node" + node, path.gameObject).transform.localPosition = new Vector3(0, 0, node);
			}
			return path;
		}

		protected static GameObject Train(string name, PathWay path, bool active = true)
		{
			GameObject train = Make(name, null, active);
			// All five wagons follow the same path and start aimed at its first node.
			for (int wagon = 0; wagon < 5; wagon++)
			{
				TrainWayPointFollow follow = Make<TrainWayPointFollow>("Wagon" + wagon, train);
				follow.path = path;
				follow.objectToMoveTowards = path.transform.GetChild(0);
			}
			return train;
		}

		protected static TrainWayPointFollow[] Wagons(GameObject train) => train.GetComponentsInChildren<TrainWayPointFollow>();

		/// <summary>The "VehiclesManager" of a level, driving the train named by "Truck".</summary>
		protected static ManageVehicles Vehicles(params GameObject[] trains)
		{
			ManageVehicles vehicles = Make<ManageVehicles>("VehiclesManager");
			vehicles.gameObject.AddComponent<AudioSource>();
			vehicles.SnowTrains = trains;
			vehicles.SliderMove = Make<Slider>("TrainSlider");
			vehicles.TrainSlider = vehicles.SliderMove.gameObject;
			vehicles.CraneControls = new[] { Make("CraneControls1"), Make("CraneControls2") };
			vehicles.ObjectiveDialogue = Make("ObjectiveDialogue", null, false);
			vehicles.ObjectiveDialogue.AddComponent<Animation>();
			Make<Text>("Text", vehicles.ObjectiveDialogue);
			return vehicles;
		}

		/// <summary>
		/// These check activeSelf, not activeInHierarchy, and with no arguments both return true.
		/// </summary>
		protected static bool Shown(params GameObject[] objects) => objects.All(shown => shown.activeSelf);
		protected static bool Hidden(params GameObject[] objects) => objects.All(hidden => !hidden.activeSelf);
	}
}
