using UnityEngine;

public class BoomAudio : MonoBehaviour {
	public float timer;
	public AudioClip Boom;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Accumulates elapsed seconds; nothing in this class resets it.
		timer += Time.deltaTime;

		if(timer >= 6.75)
			audio.PlayOneShot(Boom);
	}
}
