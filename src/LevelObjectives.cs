/*
 * Drives one objective trigger, acting by its own tag. A colid trigger shows its dialogue at Start
 * and, when a car enters, asks NextObjective's CraneObjective to reveal the object named by
 * CraneObjective. A targetpoint trigger shows the dialogue on car entry, may hand control to the
 * crane, then deactivates itself so it fires once.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelObjectives : MonoBehaviour {
	public GameObject NextObjective;
	public string CraneObjective;
	public GameObject VehicleMAnager;
	public ControlTransfer ControlValue;
    public GameObject CurrentCraneControls;
    public GameObject ObjectiveDialogue;
    public string Textt;
    public enum ControlTransfer{
		none,
		crane,
		train
	}

    void Start()
    {
        if (gameObject.tag.Equals("colid"))
        {
            ObjectiveDialogue.SetActive(true);
            ObjectiveDialogue.GetComponent<Animation>().Play();
            ObjectiveDialogue.GetComponentInChildren<Text>().text = Textt;
        }
    }
    

    void OnTriggerEnter(Collider cols){
		if (cols.gameObject.tag.Equals ("car") && gameObject.tag.Equals("colid")) {
            Debug.Log ("Colider");
			NextObjective.GetComponent<CraneObjective>().SendMessage("CraneAction",this.CraneObjective);
		

		}
        else if (cols.gameObject.tag.Equals("car")&&gameObject.tag.Equals("targetpoint"))
        {
            ObjectiveDialogue.SetActive(true);
            ObjectiveDialogue.GetComponent<Animation>().Play();
            ObjectiveDialogue.GetComponentInChildren<Text>().text = Textt;
            ObjectiveDialogue.GetComponentInChildren<Text>().fontSize = 25;
            // Only the crane value triggers a transfer here; none and train leave the controls
            // unchanged.
            if (VehicleMAnager != null&&ControlValue==ControlTransfer.crane)
            {
                VehicleMAnager.GetComponent<ManageVehicles>().SendMessage("ActivateCraneControls");

            }
            if (CurrentCraneControls != null)
            {         
                CurrentCraneControls.SetActive(true);
            }
          
            gameObject.SetActive(false);
        }
       
	}
}
