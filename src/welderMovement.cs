/*
 * Moves the welder with the C1H and C1V axes, counts waypoints, and reports a win or loss to the
 * Controller. Start puts it at the object tagged Respawn and gathers every weldPoint object, and
 * DecalWaypoint triggers call IncreaseCount. Leaving a breachBlockOuter trigger sets failure, and
 * leaving a breachBlock stops the sparks. Entering a breachBlock restarts the sparks and clears
 * failure.
 */
using UnityEngine;

public class welderMovement : MonoBehaviour 
{
    float speed = 10f;
    public float xAxis;
    public float yAxis;

    bool failState;
    bool winState;
    bool warnState;

    public int count;

    public GameObject[] waypoints;

    public GameObject weldDecal;

    public GameObject startPos;
    Vector3 startVect;

    public GameObject particles;

	// Use this for initialization
    void Start()
    {
        startPos = GameObject.FindGameObjectWithTag("Respawn");
        waypoints = GameObject.FindGameObjectsWithTag("weldPoint");

        startVect.x = startPos.transform.position.x;
        startVect.y = startPos.transform.position.y;
        startVect.z = startPos.transform.position.z;

        transform.position = startVect;

        particles = GameObject.FindGameObjectWithTag("sparksParticles");
    }

    void Update()
    {

        xAxis = Input.GetAxis("C1H");
        transform.Translate(Vector3.right * speed * xAxis * Time.deltaTime);

        yAxis = Input.GetAxis("C1V");
        // Vector3.down makes a positive vertical axis move the welder downward in its local space.
        transform.Translate(Vector3.down * speed * yAxis * Time.deltaTime);

        // failState is checked before winState, so a failure after a win still reports LOST.
        if (failState)
        {
            Debug.Log("FAILURE");
            // The Controller is looked up and set each frame while failState holds.
            Object.FindObjectOfType<Controller>().setState(MiniGame.STATE.LOST);
        }
        else 
        {

            // The waypoint count is taken once in Start; winState is never cleared, so WON is set
            // every frame after that.
            if (count == waypoints.Length)
            {
                winState = true;
            }


            if (winState)
            {
                Debug.Log("VICTORY");
                Object.FindObjectOfType<Controller>().setState(MiniGame.STATE.WON);

            }
        }
    }

    public void IncreaseCount()
    {
        count ++;
    }

    void OnTriggerExit(Collider other)
    {   
        if(other.gameObject.tag == "breachBlockOuter")
        {
            failState = true;
            Debug.Log("fail state");
        }
        else if(other.gameObject.tag == "breachBlock")
        {
            warnState = true;

            particles.particleSystem.Stop();
            Debug.Log("WARNING");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "breachBlock")
        {
            warnState = false;
            particles.particleSystem.Play();
            // Coming back into breachBlock clears a failure set by leaving breachBlockOuter, if
            // Update has not yet seen it.
            failState = false;
        }
    }
}
