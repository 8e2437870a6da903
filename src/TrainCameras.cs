/*
 * Cycles through the camera objects in cams each time Switch is called, playing a click on the
 * AudioSource found on the "VehiclesManager" object. currentIndex tracks the active camera and
 * starts at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainCameras : MonoBehaviour {

	public GameObject[] cams;
	
	public int currentIndex;
	public AudioClip ButtonClick;
	
	
	
	
	// Use this for initialization
	void Start () {
		currentIndex = 0;
	
	}
	
	public void Switch () {
		
		GameObject.Find ("VehiclesManager").GetComponent<AudioSource> ().PlayOneShot (ButtonClick);

	
			// With 3 cameras, the index goes 0→1→2→0. Past the last camera, all cameras are turned
			// off and the first is turned back on.
			if(currentIndex < cams.Length-1){
				currentIndex++;
				cams[currentIndex].SetActive(true);
				cams[currentIndex-1].SetActive(false);
				
			}else{
				for(int i=0;i<cams.Length;i++)
				{
					cams[i].gameObject.SetActive(false);
				}
				currentIndex=0;
				cams[currentIndex].SetActive(true);
				
			}
			Debug.Log("Current" + currentIndex);
		
	
		}
		
	}
