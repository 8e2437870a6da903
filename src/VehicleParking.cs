using UnityEngine;

/// <summary>
/// Parking trigger; the static flags are read and cleared by GamePlay.
/// </summary>
public class VehicleParking : MonoBehaviour {
	public static bool vehicleLoaded;
	public static bool vehicleUnloaded;

	void Start () {
		// Statics survive scene reloads, so they are cleared on each start.
		vehicleLoaded = false;
		vehicleUnloaded = false;
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag.Equals ("car")) {
			if (GameObject.Find ("LV")) {
				vehicleLoaded = true;
			}
			else if (GameObject.Find ("UV")) {
				vehicleUnloaded = true;
			}
		}
	}
}
