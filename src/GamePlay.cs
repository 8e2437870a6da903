/*
 * While the objective dialog is hidden, checks each frame whether the active task is finished.
 * When it is, the task's marker object is deactivated, which lets GameObjectives move to the next
 * task. Completion is read from the first train car's node index, from VehicleParking's flags and
 * from BoxLoading's flags. Each flag is cleared here once consumed, so it counts only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour 
{
	public Transform cargoTrain;	
	public GameObject[] loadingPaths;
	public GameObject[] unloadingPaths;
		
	void Start ()
	{
	}

	void Update ()
	{
		if (!GameObject.Find ("Objective")) 
		{
			TaskCompletionFlags ();
		}
	}
	void TaskCompletionFlags()
	{
		// The train task ends when the first car reaches node 20. All followers are then stopped,
		// and the slider is zeroed and hidden.
		if (GameObject.Find ("DT") && cargoTrain.GetChild (0).GetComponent<TrainWayPointFollow> ().currentNodeIndex == 20) {
						foreach (TrainWayPointFollow child in cargoTrain.GetComponentsInChildren<TrainWayPointFollow> ()) {
								child.enabled = false;
						}
			GameObject.Find ("DT").SetActive (false);
						GameObject.Find ("Slider").GetComponent<Slider> ().value = 0;
						GameObject.Find ("Slider").SetActive (false);
				}	
		if (GameObject.Find ("LV")) {
			// Runs before the completion check, so on the frame vehicleLoaded becomes true, the
			// next path marker can still be activated.
			EnableLoadingPath();
			if (VehicleParking.vehicleLoaded) {
				GameObject.Find ("LV").SetActive(false);
				GameObject.Find ("VehicleControls").SetActive(false);
				VehicleParking.vehicleLoaded=false;
			}
		}
		if (GameObject.Find ("UV")) 
		{
			EnableUnloadingPath();
			if (VehicleParking.vehicleUnloaded) 
			{
				GameObject.Find ("UV").SetActive (false);
				GameObject.Find ("VehicleControls").SetActive (false);
				VehicleParking.vehicleUnloaded = false;
			}
		}
		if (GameObject.Find ("LA") || GameObject.Find ("LB")) {
			if (BoxLoading.boxLoaded) {
				
					
					if( GameObject.Find ("LA"))
					{				
					    GameObject.Find ("LA").SetActive(false);
					}
					else if(GameObject.Find ("LB"))
					{
						GameObject.Find ("LB").SetActive(false);

					}

					// Crane movement is frozen once the load is placed; GameControls re-enables it
					// for unload tasks.
					GameObject.Find("Crane").GetComponentInChildren<CraneBaseRotation>().enabled=false;
					GameObject.Find("Crane").GetComponentInChildren<CraneArmRotation>().enabled=false;
					GameObject.Find("Crane").GetComponentInChildren<CraneArmInOut>().enabled=false;
					GameObject.Find ("CraneControls").SetActive(false);
					BoxLoading.boxLoaded=false;
			}
		}
		
		if (GameObject.Find ("UA") || GameObject.Find ("UB")) {
			if (BoxLoading.boxUnloaded) {
				
				
				if( GameObject.Find ("UA"))
				{				
					GameObject.Find ("UA").SetActive(false);
				}
				else if(GameObject.Find ("UB"))
				{
					GameObject.Find ("UB").SetActive(false);
					
				}
				
				BoxLoading.boxUnloaded=false;
			}
		}
	}
		
	void EnableLoadingPath()
	{		
		// Activates at most one path per call, in order: path 0 straight away, later paths only
		// while the vehicle-loaded flag is set.
		if (!loadingPaths [0].activeSelf) {
				        loadingPaths [0].SetActive(true);		
		} 			
		else if (!loadingPaths [1].activeSelf && VehicleParking.vehicleLoaded) {
						loadingPaths [1].SetActive(true);		
		} 
		else if (!loadingPaths [2].activeSelf && VehicleParking.vehicleLoaded) {
						loadingPaths [2].SetActive(true);		
		} 
	}
	void EnableUnloadingPath()
	{
		
		if (!unloadingPaths [0].activeSelf) {
			unloadingPaths [0].SetActive(true);		
		} 			
		else if (!unloadingPaths [1].activeSelf && VehicleParking.vehicleUnloaded) {
			unloadingPaths [1].SetActive(true);		
		} 
		else if (!unloadingPaths [2].activeSelf && VehicleParking.vehicleUnloaded) {
			unloadingPaths [2].SetActive(true);		
		} 
	}

}
