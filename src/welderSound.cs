/*
 * Plays the ignite clip once, then waits its length and loops the weld clip, all in one coroutine
 * started from Start.
 */
using UnityEngine;
using System.Collections;

public class welderSound : MonoBehaviour {

	public AudioClip IgniteClip;
	public AudioClip WeldClip;
	
	void Start()
	{
		audio.clip = IgniteClip;
		
		StartCoroutine(PlayIgniteAndWeld());
	}
	
	IEnumerator PlayIgniteAndWeld()
	{
		audio.loop = false;
		audio.Play();
		yield return new WaitForSeconds(IgniteClip.length);
		audio.clip = WeldClip;
		audio.loop = true;
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
