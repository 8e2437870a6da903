/*
 * Shows the selected level's tasks one at a time and sets the objective dialog text for each. The
 * level is the child of "Levels" chosen by the "level" preference, and its tasks are that level's
 * children. Each frame, EnableNextTask watches the current task. Once something deactivates it,
 * the next task is activated and the dialog reopens.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameObjectives : MonoBehaviour 
{
	GameObject currentLevel;
	int currentTaskIndex=0;
	public Transform objectiveDialog;
	void Start () 
	{
		GetSelectedLevel ();
	}
	
	void Update () 
	{	
		EnableNextTask ();
	}

	void GetSelectedLevel()
	{
		// "level" is 1-based; level 1 maps to child 0 of "Levels".
		currentLevel = GameObject.Find ("Levels").transform.GetChild (PlayerPrefs.GetInt ("level") - 1).gameObject;
		currentLevel.SetActive (true);
		currentLevel.transform.GetChild (currentTaskIndex).gameObject.SetActive (true);
		objectiveDialog.GetChild (0).GetComponent<Text>().text = ObjectiveText (currentLevel.transform.GetChild (0).name);
	}
	
	void EnableNextTask()
	{
				// The loop body runs once, with i equal to currentTaskIndex. Example with three
				// tasks: when task 0 is deactivated, the index becomes 1 and task 1 is shown.
				// After task 2 is deactivated, the index reaches 3 and nothing more is activated.
				for (int i = currentTaskIndex; i <= currentTaskIndex; i++) {
						if (currentTaskIndex < currentLevel.transform.childCount && !currentLevel.transform.GetChild (i).gameObject.activeSelf) {
								currentTaskIndex++;
								if (currentTaskIndex < currentLevel.transform.childCount) {
										currentLevel.transform.GetChild (i + 1).gameObject.SetActive (true);
										objectiveDialog.gameObject.SetActive (true);
							objectiveDialog.GetChild (0).GetComponent<Text>().text = ObjectiveText (currentLevel.transform.GetChild (i + 1).name);
					}
				}
			}
	}
	public string ObjectiveText(string taskName)
	{
		if (taskName.Contains ("DT")) 
		{
			return "DRIVE TRAIN TO CHECKPOINT.";
		} 
		else if (taskName.Contains ("LV"))
		{
			return "LOAD VEHICLE TO TRAIN.";
		}
		else if (taskName.Contains ("UV")) 
		{
			return "UNLOAD VEHICLE FROM TRAIN.";
		}
		else if (taskName.Contains ("LA"))
		{
			return "LOAD ANIMALS TO TRAIN.";
		}
		else if (taskName.Contains ("UA")) 
		{
			return "UNLOAD ANIMALS FROM TRAIN.";
		}
		else if (taskName.Contains ("LB"))
		{
			return "LOAD BOXES TO TRAIN.";
		}
		else if (taskName.Contains ("UB")) 
		{
			return "UNLOAD BOXES FROM TRAIN.";
		}
		return null;
	}
}
