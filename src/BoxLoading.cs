/*
 * Detects when the crane's load reaches its destination and reports this through two static flags.
 * During a load task, touching an object whose name contains "bogi" hides the load and reveals the
 * animals or boxes. During an unload task, touching terrain hides it. In both tasks, touching a
 * "Mesh" object only reparents it.
 */
using UnityEngine;
public class BoxLoading : MonoBehaviour
{
	public static bool boxLoaded=false;
	public static bool boxUnloaded;
	public GameObject animals;
	public GameObject boxes;
	void Start ()
	{
		// Static fields outlive scene reloads, so both flags are cleared when the level starts.
		boxLoaded = false;
		boxUnloaded = false;		
	}
	void OnTriggerEnter(Collider other) 
	{
		Debug.Log (other.name);
		if (GameObject.Find ("LA") || GameObject.Find ("LB")) 
		{
			if (other.name.Contains ("bogi")) 
			{
				boxLoaded = true;
				transform.parent = other.transform;
				gameObject.SetActive (false);
				if (GameObject.Find ("LA"))
				{				
					animals.SetActive(true);

				}
				else if(GameObject.Find ("LB"))
				{
					boxes.SetActive(true);
				}
			}
			else if(other.name.Contains("Mesh"))
			{
				transform.parent=other.transform;
			}
		}
		
		if (GameObject.Find ("UA") || GameObject.Find ("UB")) 
		{
			if (other.name.Contains ("Terrain")) 
			{				
				boxUnloaded = true;
				transform.parent = other.transform;
				gameObject.SetActive (false);				
			} 
			else if(other.name.Contains("Mesh"))
			{
				transform.parent=other.transform;
			}
		}
	}
}
