using UnityEngine;

/// <summary>
/// Turns the crane base about Y by the input axis; switched off, it stays still.
/// </summary>
public class CraneBaseRotation : MonoBehaviour {
	public string axis;
	public float speed;

	void Update () {
		transform.localEulerAngles += new Vector3 (0, Input.GetAxis (axis) * speed * Time.deltaTime, 0);
	}
}
