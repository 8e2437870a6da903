using UnityEngine;

/// <summary>
/// Slides the crane arm in or out along its local Z by the input axis; switched off, it stays still.
/// </summary>
public class CraneArmInOut : MonoBehaviour {
	public string axis;
	public float speed;

	void Update () {
		transform.localPosition += new Vector3 (0, 0, Input.GetAxis (axis) * speed * Time.deltaTime);
	}
}
