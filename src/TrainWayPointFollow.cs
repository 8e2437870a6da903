using UnityEngine;

/// <summary>
/// Moves a wagon towards objectToMoveTowards, then on to the next node of path; at the last node
/// it stays.
/// </summary>
public class TrainWayPointFollow : MonoBehaviour {
	public PathWay path;
	public Transform objectToMoveTowards;
	public int currentNodeIndex;
	public float speed;

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, objectToMoveTowards.position, speed * Time.deltaTime);
		if (transform.position == objectToMoveTowards.position && currentNodeIndex < path.transform.childCount - 1) {
			currentNodeIndex++;
			objectToMoveTowards = path.transform.GetChild (currentNodeIndex);
		}
		transform.LookAt (objectToMoveTowards);
	}
}
