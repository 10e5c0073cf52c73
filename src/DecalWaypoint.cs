/*
 * Counts this waypoint once toward the welder's total. Start finds the object tagged welder and
 * its welderMovement, and the first welder trigger entry calls IncreaseCount.
 */
using UnityEngine;

public class DecalWaypoint : MonoBehaviour {

    public bool col;
    public GameObject welder;
    public welderMovement wM;
	// Use this for initialization
	void Start () 
    {
        welder = GameObject.FindGameObjectWithTag("welder");
        wM = welder.GetComponent("welderMovement") as welderMovement;
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "welder")
        {
            // col stays true after the first entry, so later entries add nothing.
            if (!col)
            {
                wM.IncreaseCount();
            }

            col = true;

            Debug.Log("Enter waypoint; " + col);
        }
    }
}
