using UnityEngine;

public class Endgame : MonoBehaviour {

	public float timer;
	public bool explode;
	public bool exploded;
	public GameObject explosion;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		Debug.Log(timer);

		if(timer >= 6.75)
			explode = true;

		// exploded guards the spawn so the explosion prefab is instantiated only once.
		if(explode && !exploded)
		{
			Instantiate(explosion, transform.position, transform.rotation);
			exploded = true;
		}

	}
}
