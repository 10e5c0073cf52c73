/*
 * Starts the attached audio at base pitch and volume, and on each PlayExtinguisherAudio call
 * raises both to the boost values for BoostTime seconds before restoring the base.
 */
using System.Collections;
using UnityEngine;

public class ExtinguisherSoundScript : MonoBehaviour {
	
	private AudioSource _audioSource;
	public float BasePitch;
	public float BaseVolume;
	public float BoostPitch;
	public float BoostVolume;
	public float BoostTime;
	
	// Use this for initialization
	private void Start () {
		_audioSource = audio;
		_audioSource.pitch = BasePitch;
		_audioSource.volume = BaseVolume;
		_audioSource.Play();
	}
	
	public void PlayExtinguisherAudio() {
		StartCoroutine(BoostPitchAndVolume());
	}
	
	/// <summary>
	/// Calls are not guarded, so when boosts overlap, the first one to finish restores the base
	/// values.
	/// </summary>
	private IEnumerator BoostPitchAndVolume() {
		_audioSource.pitch = BoostPitch;
		_audioSource.volume = BoostVolume;
		yield return new WaitForSeconds(BoostTime);
		_audioSource.pitch = BasePitch;
		_audioSource.volume = BaseVolume;
	}
	
	// Update is called once per frame
	private void Update () {
	}
}
