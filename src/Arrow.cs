using UnityEngine;

/// <summary>
/// Points at the last loading or unloading path found active for the current task.
/// </summary>
public class Arrow : MonoBehaviour 
{
	public Transform objectToLookAt;

	void Update() 
	{
		// Only LoadingPath1/2 and UnloadingPath1/2 are checked; when none exist objectToLookAt
		// keeps its previous target.
		if (GameObject.Find ("LV")) 
		{
			// Lookingat LV
			if (GameObject.Find ("LoadingPath1")) 
			{
				objectToLookAt = GameObject.Find ("LoadingPath1").transform;
			}
			if (GameObject.Find ("LoadingPath2")) 
			{
				objectToLookAt = GameObject.Find ("LoadingPath2").transform;
			}
			if (GameObject.Find ("LoadingPath2")) 
			{
				objectToLookAt = GameObject.Find ("LoadingPath2").transform;
			}
		}

		else if (GameObject.Find ("UV")) 
		{
			//Lookingat UV
			if (GameObject.Find ("UnloadingPath1")) 
			{
				objectToLookAt = GameObject.Find ("UnloadingPath1").transform;
			}
			if (GameObject.Find ("UnloadingPath2")) 
			{
				objectToLookAt = GameObject.Find ("UnloadingPath2").transform;
			}
			if (GameObject.Find ("UnloadingPath2")) 
			{
				objectToLookAt = GameObject.Find ("UnloadingPath2").transform;
			}
		}
		transform.LookAt( objectToLookAt );
	}
}
