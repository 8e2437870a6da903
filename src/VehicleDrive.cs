using UnityEngine;

/// <summary>
/// Drives the vehicle along Z as GameControls.vehicleAccel asks; it stands while the brake is held.
/// </summary>
public class VehicleDrive : MonoBehaviour {
	public float speed;

	void FixedUpdate () {
		if (!GameControls.vehicleBrake) {
			transform.position += new Vector3 (0, 0, GameControls.vehicleAccel * speed * Time.deltaTime);
		}
	}
}
