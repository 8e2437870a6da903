/*
 * Counts down a per-level time limit shown in a Text on the same object; reaching zero records
 * LevelFail and loads the GameOver scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelTime : MonoBehaviour {
    private float levelTime;
    private float minutes;
    private float seconds;
    private float hours;
    Text timeText;
	void Start () {

        timeText = gameObject.GetComponent<Text>();
        setLevelTime();
        

	}
	
	void Update () {
        levelTime -= Time.deltaTime;
        if (levelTime <= 0)
        {
            PlayerPrefs.SetString("GameOver","LevelFail");
            PlayerPrefs.Save();
            
            Application.LoadLevel("GameOver");
        }
        calculateTimeValues();
        string timeString = string.Empty;
       // With 500 seconds left, minutes is about 8.33 and seconds 20, giving 8:20; hours only
       // exceeds 1 above 3600 seconds, so the limits set below never display it.
       if(hours>1)
        {
            timeString += (int)hours + ":";
        }
        if(minutes>1)
        {
            timeString += (int)minutes + ":";
        }
        timeString += (int)seconds;
        timeText.text = timeString;
	}
    void calculateTimeValues()
    {
        // minutes and hours keep their fractions; the int casts in Update truncate them.
        minutes = (levelTime / 60);
        hours = (minutes / 60);
        seconds = (levelTime % 60);    
    }

    void setLevelTime(){
        // Level 0 gets 1000 seconds and levels 1 to 10 get 500; any other level leaves levelTime
        // at 0, so the first Update ends the level as failed.
        switch (PlayerPrefs.GetInt("level"))
        {
            case 0:
                levelTime = 1000;
                break;
            case 1:
                levelTime = 500;
                break;
            case 2:
                levelTime = 500;
                break;
            case 3:
                levelTime = 500;
                break;
            case 4:
                levelTime = 500;
                break;
            case 5:
                levelTime = 500;
                break;
            case 6:
                levelTime = 500;
                break;
            case 7:
                levelTime = 500;
                break;
            case 8:
                levelTime = 500;
                break;
            case 9:
                levelTime = 500;
                break;
            case 10:
                levelTime = 500;
                break;
      
        }
        // Saves the starting limit, truncated to whole seconds, under the key Time.
        PlayerPrefs.SetInt("Time",(int)levelTime);
    }
}
