/*
 * Reveals crane objective objects by name. CraneAction, reached through SendMessage from
 * LevelObjectives, activates every element whose name matches its argument and hides none.
 * HideJoints forwards release to the JointHolder's CraneCollisionPoint.
 */
using UnityEngine;

public class CraneObjective : MonoBehaviour {
	public GameObject[] CraneObjectivesComponent;
    public GameObject JointHolder;

	void CraneAction(string CraneCurrentAction){
        for (int a = 0; a < CraneObjectivesComponent.Length;a++)
        {
            Debug.Log("Current" + CraneCurrentAction);
            if (CraneObjectivesComponent[a].gameObject.name.Equals(CraneCurrentAction))
            {
                CraneObjectivesComponent[a].gameObject.SetActive(true);
            }
        }

	}

    public void HideJoints()
    {
        JointHolder.GetComponent<CraneCollisionPoint>().SendMessage("HideJoint");
    }
}
