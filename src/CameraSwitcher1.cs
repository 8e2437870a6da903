/*
 * Lets the player step through the cars array, keeping the car at currentIndex shown, then saves
 * the chosen car's name to PlayerPrefs and opens level selection. Each switch toggles only the new
 * car and its neighbour, so it relies on only the current car being active.
 */
using UnityEngine;
using UnityEngine.UI;
public class CameraSwitcher1 : MonoBehaviour {
	public GameObject[] cars;
	public int currentIndex; 
	private bool FirstTime;
	public GameObject TruckBody;
	public GameObject MainMenuItems;
	public GameObject MainCam;
	public GameObject[] SpeedPArameters;
	// Use this for initialization
	void Start () {
		currentIndex = 0;
		FirstTime = false;
	   
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SwitchRight(){
		if (currentIndex < cars.Length - 1) {
			currentIndex++;
		}
		// At the end the index stays put: with three cars at index 2, SwitchRight reactivates
		// cars[2] and turns off cars[1], which is already off.
		if(currentIndex < cars.Length){
			cars[currentIndex].SetActive (true);
			cars [currentIndex - 1].SetActive (false);
		}
       
	}

	public void SwitchLeft(){
		if (currentIndex > 0) {
			
			 currentIndex--;
		
		}
		Debug.Log ("CurrentIndexCamera" + currentIndex);
		if (currentIndex < cars.Length) {
			cars [currentIndex].SetActive (true);
            cars[currentIndex+1].SetActive(false);
		}
        
      
	}

	public void PlayButton(){
        // Stores the car's GameObject name, not its index, under the key Truck.
        PlayerPrefs.SetString("Truck",cars[currentIndex].name);
        PlayerPrefs.Save();
        Debug.Log(PlayerPrefs.GetString("Truck"));
        Application.LoadLevel("LevelSelection");
      
    }
    public void BackButton(){
        MainMenuItems.SetActive(true);
        MainCam.SetActive(true);
        gameObject.transform.parent.gameObject.SetActive(false);
        MoPubAds.showAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);
    }

}
