using UnityEngine;

public class BoomAudio : MonoBehaviour {
	public float timer;
	public AudioClip Boom;
	public bool boomed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Accumulates elapsed seconds; nothing in this class resets it.
		timer += Time.deltaTime;

		// boomed guards the boom, as exploded guards Endgame's explosion, so it plays once.
		if(timer >= 6.75 && !boomed)
		{
			audio.PlayOneShot(Boom);
			boomed = true;
		}
	}
}
