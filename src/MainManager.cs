/*
 * Picks the first menu shown on load: truck selection when SelectLevel.BackToTruckSelectionCheck
 * equals 1, otherwise the main menu, with the other panel hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainManager : MonoBehaviour {
    public  GameObject MainMenuCanvas;
    public  GameObject TruckSelection;
	// Use this for initialization
	void Start () {
        if (SelectLevel.BackToTruckSelectionCheck == 1)
        {
            MainMenuCanvas.SetActive(false);
            TruckSelection.SetActive(true);
        }
        else
        {
            MainMenuCanvas.SetActive(true);
            TruckSelection.SetActive(false);
        }
        Debug.Log(SelectLevel.BackToTruckSelectionCheck);
    }
	
}
