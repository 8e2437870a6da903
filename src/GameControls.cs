/*
 * Drives the gameplay HUD: the pause menu, camera cycling, the train speed slider, the vehicle
 * pedals and gear, and control setup for each task. OnOK closes the objective dialog and calls
 * EnableTaskControls. That method detects the current task by which marker object (DT, LV, UV,
 * LA/LB, UA/UB) is active, then switches on the matching cameras, controls and props. Pedal input
 * is published through the static vehicleAccel and vehicleBrake fields. OnPause sets
 * Time.timeScale to 0, and the resume, home and restart handlers set it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameControls : MonoBehaviour 
{
	/// <summary>
	/// -1 for reverse, 0 for idle, 1 for drive, set by the pedal handlers below.
	/// </summary>
	public static float vehicleAccel=0;
	public static bool vehicleBrake;
	public GameObject pauseMenu;
	public Transform cargoTrain;
	Vector3 trainInitialPosition;
    public Transform[] trainPaths;
	public Transform cameraView;
    public Slider speedSlider;
    public GameObject[] vehicles;
	public GameObject vehicleCamera;
	public GameObject vehicleControls;
	public GameObject bridge;
	public GameObject crane;
	public GameObject craneControls;
	public GameObject craneCamera;
	public GameObject animalsBox;
	public GameObject boxesBox;
	public GameObject mainCamera;
	public GameObject tempAnimals;
	public GameObject tempBoxes;
	public GameObject animals;
	public GameObject boxes;
	public GameObject pauseButton;
	public GameObject cameraButton;
	public AudioClip ButtonClick;
	/// <summary>
	/// 1-based index of the shown child view under cameraView; starts at 1.
	/// </summary>
	int viewID=1;

	void Awake()
	{
		AGameUtils.initAnalytics();
		MoPubAds.hideBanner(true);
		// Loaded here so the pause interstitial is ready when OnPause shows it.
		MoPubAds.loadAd (MoPubAds._interstitialOnPause, MoPubAds._locGamePause);
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	// For Pause Menu SCreen
    public void OnOK()
    {
		GameObject.Find("VehiclesManager").GetComponent<AudioSource>().PlayOneShot(ButtonClick);
		Time.timeScale = 1.0f;
		// GameObject.Find returns only active objects, so this requires the objective dialog to be
		// showing.
		GameObject.Find("Objective").SetActive(false);
		EnableTaskControls();
    }
    public void OnPause()
    {
		GameObject.Find("VehiclesManager").GetComponent<AudioSource>().PlayOneShot(ButtonClick);
		MoPubAds.showAd(MoPubAds._interstitialOnPause, MoPubAds._locGamePause);
		// Freezes physics and scaled-time updates until OnResume, OnHome or OnRestart sets the
		// scale back to 1.
		Time.timeScale = 0.0f;
        pauseMenu.SetActive(true);
		pauseButton.SetActive(false);
    }
	public void PlayButtonSound(AudioClip audioClip)
	{
		if (cameraView.GetComponentInChildren<AudioSource> ()) {
			cameraView.GetComponentInChildren<AudioSource>().PlayOneShot(audioClip);
		}
	}
    public void OnHome()
    {
		// Time.timeScale persists across scene loads, so it is restored before loading.
		Time.timeScale = 1.0f;
		if (cameraView.GetComponentInChildren<AudioSource> ()) 
		{
						cameraView.GetComponentInChildren<AudioSource> ().enabled = true;
				}
				pauseButton.SetActive(true);
		// Loads the scene two build indices before the current one.
		Application.LoadLevel(Application.loadedLevel - 2);

    }
    public void OnRestart()
    {
		Time.timeScale = 1.0f;
		if (cameraView.GetComponentInChildren<AudioSource> ()) {
						cameraView.GetComponentInChildren<AudioSource> ().enabled = true;
				}
		pauseButton.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
    }
    public void OnResume()
    {
		Time.timeScale = 1.0f;
		pauseMenu.SetActive (false);
		pauseButton.SetActive(true);
    }
	
	// For Cameras: Task Mode
	public void OnCamera()
    {
		// Does nothing while the objective dialog or pause menu is showing.
		if (!GameObject.Find ("Objective") && !GameObject.Find ("PauseMenu")) {

						// Cycles viewID 1→2→3→1. From 3 it drops to 0 and the increment makes it
						// 1, so child 0 is shown and children 1 and 2 are hidden.
						if (viewID == 3) {
								viewID = 0;
						}
						viewID++;
						cameraView.GetChild (viewID-1).gameObject.SetActive (true);
						for (int i = 1; i<=3; i++) {
								if (i == viewID) {
										continue;
								}
								cameraView.GetChild (i-1).gameObject.SetActive (false);
						}
				}
    }
	
    public void OnSlider()
    {
        foreach (TrainWayPointFollow child in cargoTrain.GetComponentsInChildren<TrainWayPointFollow>())
        {
            // The slider value is scaled by 100 to become the waypoint speed; for example, 0.5
            // gives 50.
            child.speed = speedSlider.value * 100;
        }
    }

	// For Vehicle Mode
	public void OnRaceDown()
	{		
				// Direction comes from the gear button's sprite name. If the name contains neither
				// "Drive" nor "Reverse", vehicleAccel keeps its previous value.
				if (GameObject.Find ("Gear").GetComponent<Image>().sprite.name.Contains ("Drive")) {
						vehicleAccel = 1;

				} else if (GameObject.Find ("Gear").GetComponent<Image>().sprite.name.Contains ("Reverse")) {
						vehicleAccel = -1;

				}
				vehicleBrake = false;
	}
	public void OnRaceUp()
	{
		vehicleAccel = 0;
		vehicleBrake = false;
	}
	public void OnBrakeDown()
	{
		vehicleBrake = true;
		vehicleAccel = 0;
	}
	public void OnBrakeUp()
	{
		vehicleBrake = false;
		vehicleAccel = 0;
	}
	public void OnGear(Image gearImage)
	{
		// Toggles between the Drive and Reverse sprites loaded from Resources; any other sprite is
		// left unchanged.
		if (gearImage.sprite.name.Contains ("Drive")) {
			gearImage.sprite = Resources.Load <Sprite> ("2D/Reverse");
		} else if (gearImage.sprite.name.Contains ("Reverse")) {
			gearImage.sprite = Resources.Load <Sprite> ("2D/Drive");
		}
	}

	//Task Types
	void EnableTaskControls()
	{
		// Train task: the train is placed at the first node of the chosen path and the car spacing
		// is reset. Each car's follower restarts from node 0 at speed 0, so the train waits for
		// the slider.
		if (GameObject.Find ("DT")) {
			mainCamera.SetActive(true);
			int range = Random.Range (0, 1);
			cargoTrain.position = trainPaths [range].GetChild (0).position;
			ResetTrainPosition ();
			speedSlider.gameObject.SetActive (true);
			foreach (TrainWayPointFollow child in cargoTrain.GetComponentsInChildren<TrainWayPointFollow>()) {
				child.enabled = true;
				child.path = trainPaths [range].GetComponent<PathWay>();
				child.objectToMoveTowards = trainPaths [range].GetChild (0);
				child.currentNodeIndex = 0;
				child.speed = 0f;
			}
			StartCoroutine ("DelayTrainCamera", 0.75f);
			vehicleCamera.SetActive (false);
			craneCamera.SetActive(false);
			bridge.SetActive (false);
			crane.SetActive (false);
			craneControls.SetActive(false);
		} 
		else if (GameObject.Find ("LV")) 
		{
			// Picks one of the first four vehicles. A kinematic pick is rejected, and the method
			// runs again to draw a new one.
			int range = Random.Range(0,4);
			if(vehicles[range].GetComponent<Rigidbody>().isKinematic)
			{
				range = Random.Range(0,4);
				EnableTaskControls();
			}
			else{
				vehicles [range].SetActive(true);
				vehicleControls.SetActive(true);
				bridge.SetActive (true);
				vehicleCamera.SetActive (true);
				cameraView.gameObject.SetActive (false);
				craneCamera.SetActive(false);
				mainCamera.SetActive(false);
			}
		} 
		else if (GameObject.Find ("UV")) 
		{
			vehicleControls.SetActive(true);
			bridge.SetActive (true);
			vehicleCamera.SetActive (true);
			cameraView.gameObject.SetActive (false);
			craneCamera.SetActive(false);
			mainCamera.SetActive(false);
		} 
		else if (GameObject.Find ("LA") || GameObject.Find ("LB")) 
		{			
			// Crane tasks enable the crane rig and camera and show the load to carry: animals for
			// LA, boxes for LB.
			craneControls.SetActive(true);
			crane.SetActive(true);
			craneCamera.SetActive (true);
			cameraView.gameObject.SetActive (false);
			vehicleCamera.SetActive (false);
			mainCamera.SetActive(false);
			if( GameObject.Find ("LA"))
			{				
				animalsBox.SetActive(true);
				
			}
			else if(GameObject.Find ("LB"))
			{
				boxesBox.SetActive(true);
			}
		} 
		else if (GameObject.Find ("UA") || GameObject.Find ("UB")) 
		{			
			craneControls.SetActive(true);
			crane.SetActive(true);
			craneCamera.SetActive (true);
			cameraView.gameObject.SetActive (false);
			vehicleCamera.SetActive (false);
			mainCamera.SetActive(false);
			
			// These crane scripts are re-enabled here because GamePlay disables them when a load
			// task finishes.
			GameObject.Find("Crane").GetComponentInChildren<CraneBaseRotation>().enabled=true;
			GameObject.Find("Crane").GetComponentInChildren<CraneArmRotation>().enabled=true;
			GameObject.Find("Crane").GetComponentInChildren<CraneArmInOut>().enabled=true;

			if( GameObject.Find ("UA"))
			{				
				animals.SetActive(true);
				tempAnimals.SetActive(false);
			
			}
			else if(GameObject.Find ("UB"))
			{
				boxes.SetActive(true);
				tempBoxes.SetActive(false);
			}
		} 
	}
	
	void ResetTrainPosition()
	{
		// Lays the five cars out in a line behind the first along local -z; for example, car 1
		// sits 10.7 units behind car 0. Requires at least five children.
		cargoTrain.GetChild (0).localPosition = new Vector3 (0,0,0);
		cargoTrain.GetChild (1).localPosition = new Vector3 (0,0,-10.7f);
		cargoTrain.GetChild (2).localPosition = new Vector3 (0,0,-19.75f);
		cargoTrain.GetChild (3).localPosition = new Vector3 (0,0,-29.46f);
		cargoTrain.GetChild (4).localPosition = new Vector3 (0,0,-39.15f);
	}
	
    IEnumerator DelayTrainCamera(float waitTime)
    {
        // WaitForSeconds uses scaled time, so the delay stalls while timeScale is 0.
        yield return new WaitForSeconds(waitTime);
        cameraView.gameObject.SetActive(true);
		mainCamera.SetActive(false);
    }
}
