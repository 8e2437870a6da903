/*
 * Sets up the train level chosen in PlayerPrefs. It activates that level's root, finds the active
 * train and turns on the camera matching its name. On levels 3, 6 and 9 it moves the train to an
 * alternate start and reroutes it along Path2.
 */
using UnityEngine;
using System;

public class LevelsMAnage_Trains : MonoBehaviour {
	public GameObject[] Levels;
	public GameObject[] TrainPositions;
	public GameObject[] Trains;
    public GameObject[] TrainsCams;
	private GameObject ActiveTrain;
    public PathWay Path2;
	void Awake () {

	}
	
	void Start () {
        // level is 1-based here, so level 1 activates Levels[0]. Activating it before the loop
        // lets trains inside it report activeInHierarchy.
        Levels[PlayerPrefs.GetInt("level") - 1].gameObject.SetActive(true);
        for (int i = 0; i < Trains.Length; i++)
        {
            if (Trains[i].activeInHierarchy)
            {
                // If several trains are active, the last one in the array wins.
                ActiveTrain = Trains[i].gameObject;
                if (ActiveTrain.name.Equals("SnowPlow1"))
                {
                    TrainsCams[0].SetActive(true); 
                }
                else if(ActiveTrain.name.Equals("SnowPlow2"))
                {
                    TrainsCams[1].SetActive(true); 
                }
                else if(ActiveTrain.name.Equals("SnowPlow3"))
                {
                    TrainsCams[2].SetActive(true); 
                }
            }
        }


        if (PlayerPrefs.GetInt("level") == 3 || PlayerPrefs.GetInt("level") == 6 || PlayerPrefs.GetInt("level") == 9)
        {
            ActiveTrain.gameObject.transform.position = TrainPositions[0].gameObject.transform.position;
            ActiveTrain.gameObject.transform.localEulerAngles = TrainPositions[0].gameObject.transform.localEulerAngles;
            // Each direct child needs a TrainWayPointFollow, and its target resets to the first
            // waypoint of Path2.
            foreach (Transform child in ActiveTrain.transform)
            {
                child.gameObject.GetComponent<TrainWayPointFollow>().path = Path2;
                child.gameObject.GetComponent<TrainWayPointFollow>().objectToMoveTowards =  Path2.transform.GetChild(0).transform;
            }
        }
        Debug.Log(ActiveTrain.name);
	}
	

}
