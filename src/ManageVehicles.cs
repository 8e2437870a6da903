/*
 * Activates the train named in the "Truck" preference and drives it from a slider. Every physics
 * step, MoveSlider_Train enables each car's waypoint follower and sets its speed to the slider
 * value times 100. It also starts the train sound when the train is moving and nothing is already
 * playing. The control-switch methods show or hide the slider and set the speed to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageVehicles : MonoBehaviour 
{
	public GameObject[] SnowTrains;
	public Slider SliderMove;
	GameObject Train;
	public GameObject TrainSlider;
	public GameObject[] CraneControls;
	public GameObject ObjectiveDialogue;
	public AudioClip TrainSound;
	void Awake()
	{
		
		if(Application.platform == RuntimePlatform.IPhonePlayer ||Application.platform == RuntimePlatform.Android )
		{
			MoPubAds.hideBanner(true);
		}
		ActiveTrain();
	}

	// Use this for initialization
	void Start () 
	{
	}

	void FixedUpdate()
	{	
		MoveSlider_Train();
	}

	void MoveSlider_Train (){
		foreach (TrainWayPointFollow child in Train.GetComponentsInChildren<TrainWayPointFollow>())
		{
			child.enabled=true; 
			child.speed=SliderMove.value*100;
			if(child.speed>0 &&  !gameObject.GetComponent<AudioSource>().isPlaying)	
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(TrainSound);
			}
		}
	}

	// Train icon Selection in Task Mode
	public void ActiveTrain(){
		for(int i=0;i<SnowTrains.Length;i++){
			// Compares the preference against each train's name; if several match, Train ends up
			// as the last match.
			if (SnowTrains[i].gameObject.name.Equals(PlayerPrefs.GetString("Truck")))
			{
				SnowTrains[i].gameObject.SetActive(true);
				Train = SnowTrains [i].gameObject;
			}
		}	
	}

	public void ActivateTrainControls()
	{
		TrainSlider.SetActive (true);
		ActiveTrain ();
		StopTrain ();
		Debug.Log("Hide+ActivateTrainControls");
	}
	public void ActivateCraneControls()
	{
		TrainSlider.SetActive (false);
		StopTrain ();
		Debug.Log("Hide+ActivateCraneControls");
	}
	public void StopTrain()
	{
		// Expects a TrainWayPointFollow on every direct child of the train.
		foreach (Transform child in Train.transform) {
			child.GetComponent<TrainWayPointFollow>().speed=0;
			TrainSlider.GetComponent<Slider>().value=0;
		} 
	}
	public void HideAllCraneControls()
	{
		for(int i=0; i < CraneControls.Length; i++) 
		{
			CraneControls [i].gameObject.SetActive (false);
		}
	}
	public void ObjectiveDialogueOk()
	{
		ObjectiveDialogue.SetActive (false);
	}
}
