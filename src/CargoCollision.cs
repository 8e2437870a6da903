/*
 * Acts as a drop zone for crane-carried cargo. When a collider tagged cargos enters, it freezes
 * the cargo's Rigidbody and snaps the cargo's parent onto a placement marker. Inspector flags,
 * plus Start's level check, pick the outcome: hand control to the train, enable the next drop
 * zone, finish the level after a delay, or enable the next unload object. Every branch then
 * disables the zone's BoxCollider and hides its renderer.
 */
using UnityEngine;
using System.Collections;

public class CargoCollision : MonoBehaviour {
    public GameObject PlacementObject;
    public GameObject PlacementObject_Box;
    public bool IsPick;
    public bool isLast;
    public bool IsDropAnother;
    public bool IsNextUnload;
    public bool IsLAstCargoDelievery;
    public GameObject NextCargoCollision;
    public GameObject NextUnloadObject;
    /// <summary>
    /// Guards the HideJoint message so the crane joint is released only on the first cargo entry
    /// into this zone.
    /// </summary>
    private bool Placed = true;
    void Start () {
        Placed = true;
        Debug.Log(PlayerPrefs.GetInt("level")+"PlayerPrefs");
        // && binds tighter than ||, so this reads as IsPick with level 1, 4, 7 or 10; such pick
        // zones lose their tag and so fail the second branch's pick-tag test.
        if (IsPick&&PlayerPrefs.GetInt("level")==1||IsPick && PlayerPrefs.GetInt("level") == 4 || IsPick && PlayerPrefs.GetInt("level") == 7 || IsPick && PlayerPrefs.GetInt("level") == 10)
        {
            gameObject.tag = "Untagged";
         
        }
        // The complement for pick zones: on every other level IsDropAnother is set, which routes
        // cargo to the chaining branch instead of the first one.
        if (IsPick && PlayerPrefs.GetInt("level") != 1 && IsPick && PlayerPrefs.GetInt("level") != 4 && IsPick && PlayerPrefs.GetInt("level") != 7 && IsPick && PlayerPrefs.GetInt("level") != 10)
        {
            IsDropAnother = true;
            Debug.Log("indsssssssss");
            

        }
	}
	
	void Update () {
	
	}

	void OnTriggerEnter(Collider cols){
        // First branch, exclusive with the second through IsDropAnother and the pick tag: places
        // the cargo and passes control to the trains.
        if (cols.gameObject.tag.Equals("cargos") && !IsDropAnother && !isLast&&gameObject.tag!="pick")
        {
            if(Placed)
            {
                // The cargo must sit under a CraneObjective whose JointHolder carries a
                // CraneCollisionPoint; HideJoint clears the hinge's connected body and deactivates
                // the joint.
                cols.gameObject.GetComponentInParent<CraneObjective>().JointHolder.GetComponent<CraneCollisionPoint>().SendMessage("HideJoint");
                Placed = false;
            }
           
            // Kinematic stops gravity from pulling the released cargo off the marker once it is
            // snapped into place.
            cols.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			// Box cargo uses PlacementObject_Box and anything else PlacementObject; the cargo's
			// parent is reparented and given the marker's local rotation and world position.
			if (cols.gameObject.name.Equals("Boxes_ToPick")) {
				cols.gameObject.transform.parent.parent = PlacementObject_Box.transform.parent;
				cols.gameObject.transform.parent.localEulerAngles = PlacementObject_Box.transform.localEulerAngles;
				cols.gameObject.transform.parent.position = PlacementObject_Box.transform.position;
			} 
			else {
				cols.gameObject.transform.parent.parent = PlacementObject.transform.parent;
				cols.gameObject.transform.parent.localEulerAngles = PlacementObject.transform.localEulerAngles;
				cols.gameObject.transform.parent.position = PlacementObject.transform.position;
			}
            gameObject.GetComponent<Renderer>().enabled = false;
            GameObject.Find("VehiclesManager").GetComponent<ManageVehicles>().SendMessage("ActivateTrainControls");
            gameObject.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(Delay());
        }
      
   if (cols.gameObject.tag.Equals("cargos")&&IsDropAnother&&!isLast&&gameObject.tag=="pick")
        {
            if (Placed)
            {
                cols.gameObject.GetComponentInParent<CraneObjective>().JointHolder.GetComponent<CraneCollisionPoint>().SendMessage("HideJoint");
                Placed = false;
            }
            cols.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
            if (cols.gameObject.name.Equals("Boxes_ToPick"))
            {
                cols.gameObject.transform.parent.parent = PlacementObject_Box.transform.parent;
                cols.gameObject.transform.parent.localEulerAngles = PlacementObject_Box.transform.localEulerAngles;
                cols.gameObject.transform.parent.position = PlacementObject_Box.transform.position;
            }
            else
            {
                cols.gameObject.transform.parent.parent = PlacementObject.transform.parent;
                cols.gameObject.transform.parent.localEulerAngles = PlacementObject.transform.localEulerAngles;
                cols.gameObject.transform.parent.position = PlacementObject.transform.position;
            }
           
      
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<Renderer>().enabled = false;
            // Chains drop zones: the next zone is enabled only here, and only when one is
            // assigned.
            if (NextCargoCollision != null)
            {
                NextCargoCollision.SetActive(true);
            }

        }

        // Final delivery: there is no reparenting, only position and rotation are copied, and the
        // level ends through LastDelay.
        if (isLast&&cols.gameObject.tag.Equals("cargos")&&!IsNextUnload && IsLAstCargoDelievery)
        {
            cols.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
            // A container snaps to this zone's own transform; other cargo snaps to
            // PlacementObject_Box.
            if (cols.gameObject.name.Equals("Containor_to_Pick"))
            {
                cols.gameObject.transform.parent.transform.position = gameObject.transform.position;
                cols.gameObject.transform.parent.localEulerAngles = gameObject.transform.localEulerAngles;

            }
            else
            {
                cols.gameObject.transform.parent.transform.position = PlacementObject_Box.transform.position;
                cols.gameObject.transform.parent.localEulerAngles = PlacementObject_Box.transform.localEulerAngles;
            }
            Debug.Log("Completed" + cols.transform.parent.name + "---ObjectsName----" + cols.gameObject.name);
          
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<Renderer>().enabled = false;
            // Untagging the collider and its parent stops any other cargos trigger from reacting
            // to the delivered load.
            cols.gameObject.tag = "Untagged";
            cols.gameObject.transform.parent.tag = "Untagged";
            StartCoroutine(LastDelay());
            
            
         
        }

        // Same placement as the final delivery, but NextUnloadObject is activated without a null
        // check, so it must be assigned on zones with IsNextUnload.
        if (cols.gameObject.tag.Equals("cargos") && IsNextUnload)
        {
            cols.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
            if (cols.gameObject.name.Equals("Containor_to_Pick"))
            {
                cols.gameObject.transform.parent.transform.position = gameObject.transform.position;
                cols.gameObject.transform.parent.localEulerAngles = gameObject.transform.localEulerAngles;

            }
            else
            {
                cols.gameObject.transform.parent.transform.position = PlacementObject_Box.transform.position;
                cols.gameObject.transform.parent.localEulerAngles = PlacementObject_Box.transform.localEulerAngles;
            }
            Debug.Log("Completed----------------" + cols.transform.parent.name + "---ObjectsName----" + cols.gameObject.name);

            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<Renderer>().enabled = false;
            cols.gameObject.tag = "Untagged";
            cols.gameObject.transform.parent.tag = "Untagged";
            NextUnloadObject.SetActive(true);


        }
    }

    IEnumerator LastDelay()
    {
        // After two seconds, records LevelComplete under the key GameOver and loads the GameOver
        // scene.
        yield return new WaitForSeconds(2);
        PlayerPrefs.SetString("GameOver","LevelComplete");
        PlayerPrefs.Save();
        Debug.Log(gameObject.name + "name---------------");
        Application.LoadLevel("GameOver");
    }
	void OnTriggerExit(Collider cols){
        if(cols.gameObject.tag.Equals("cargos"))
        {
            Debug.Log("Exittttt");
        }
	}

    IEnumerator Delay()
    {
        // Waits two seconds, hides crane controls through VehiclesManager, then disables this
        // component.
        yield return new WaitForSeconds(2);
        GameObject.Find("VehiclesManager").GetComponent<ManageVehicles>().SendMessage("HideAllCraneControls");
        Debug.Log("DelayCalled");
        gameObject.GetComponent<CargoCollision>().enabled = false;
    }
}
