using UnityEngine;

public class Controller : MiniGame 
{
    public GameObject [] puzzles;

    private Vector3 puzzleCoords;


	// Use this for initialization
	void Start () 
    {
        _minigameState = STATE.PLAYING;
        // Int Random.Range excludes 3, so only puzzles 0 to 2 can be chosen.
        GameObject go = Instantiate(puzzles[Random.Range(0, 3)], transform.position, Quaternion.identity) as GameObject;
        // The puzzle goes with the game when the game is removed.
        go.transform.parent = transform;
	}
	
	// Update is called once per frame
	void Update () 
    {	
	}

    public void setState(STATE state)
    {
        _minigameState = state;
    }
}
