/*
 * Each frame, turns this object to face the current path marker for the vehicle task being played.
 * While the load-vehicle task object "LV" exists, it checks the loading markers. Otherwise, while
 * "UV" exists, it checks the unloading markers. LookAt is applied every frame either way.
 */
using UnityEngine;

public class Arrow : MonoBehaviour 
{
	public Transform objectToLookAt;

	void Update() 
	{
		// The last of LoadingPath1/2/3 or UnloadingPath1/2/3 showing wins; when none exist
		// objectToLookAt keeps its previous target.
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
			if (GameObject.Find ("LoadingPath3")) 
			{
				objectToLookAt = GameObject.Find ("LoadingPath3").transform;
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
			if (GameObject.Find ("UnloadingPath3")) 
			{
				objectToLookAt = GameObject.Find ("UnloadingPath3").transform;
			}
		}
		transform.LookAt( objectToLookAt );
	}
}
