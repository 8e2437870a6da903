using UnityEngine;

/// <summary>
/// A track: its child transforms are the nodes, in order.
/// </summary>
public class PathWay : MonoBehaviour {
}
