using UnityEngine;

/// <summary>
/// Raises or lowers the crane arm about X by the input axis; switched off, it stays still.
/// </summary>
public class CraneArmRotation : MonoBehaviour {
	public string axis;
	public float speed;

	void Update () {
		transform.localEulerAngles += new Vector3 (Input.GetAxis (axis) * speed * Time.deltaTime, 0, 0);
	}
}
