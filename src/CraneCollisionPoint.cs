/*
 * Picks up cargo for the crane. An entering object tagged Tagg is hung on JointObj's HingeJoint
 * and made non-kinematic so it swings with the crane. HideJoint, sent by CargoCollision or
 * CraneObjective, lets it go.
 */
using UnityEngine;

public class CraneCollisionPoint : MonoBehaviour {
    public GameObject JointObj;
    private Rigidbody ColidingObject;
    public string Tagg;


	void OnTriggerEnter(Collider cols){
        if (cols.gameObject.tag.Equals(Tagg))
        {
            Debug.Log("PickNow");
            JointObj.GetComponent<HingeJoint>().connectedBody = cols.gameObject.GetComponent<Rigidbody>();
            JointObj.SetActive(true);
          
			cols.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
            // Retagging stops the same object from matching Tagg and being picked again.
            cols.gameObject.tag = "cargoNext";
            if (gameObject.GetComponent<AudioSource>() != null)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
        }
        
	}

    public void HideJoint()
    {
        JointObj.GetComponent<HingeJoint>().connectedBody = null;
        JointObj.SetActive(false);
    }

    public void ActivateConnectedBody()
    {
    }
}
