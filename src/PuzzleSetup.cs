using UnityEngine;

public class PuzzleSetup : MonoBehaviour {

    public Vector3 rot;
    public GameObject puzzle;

	// Use this for initialization
	void Awake() 
    {
        puzzle = GameObject.FindGameObjectWithTag("puzzle");
        // Random.Range(0, 3) yields 0, 1 or 2, giving 0, 90 or 180 degrees.
        rot.z = Random.Range(0, 3) * 90;
        puzzle.transform.Rotate(rot);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
