/*
 * When a collider tagged colid enters, activates FirstObject if one is assigned.
 */
using UnityEngine;

public class EnableFirstTarget : MonoBehaviour {
    public GameObject FirstObject;
	
	

	void OnTriggerEnter(Collider cols){
		if (cols.gameObject.tag.Equals ("colid")) {
            if (FirstObject != null)
            {
                FirstObject.SetActive(true);
            }
            Debug.Log("Enableeeeeeeeeeeeeeeeeeeeeeeeeeeee");
		}
	}
}
