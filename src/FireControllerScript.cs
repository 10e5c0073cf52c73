/*
 * Keeps two child fire particle systems with one of them active. Switching winds the old one down
 * over several frames while the other starts at a new random place, either inside a box range or
 * at one of a list of preset positions and angles. Other scripts read the active system's position
 * and tune its rate and speed.
 */
using System.Collections;
using UnityEngine;

public class FireControllerScript : MonoBehaviour {

private ParticleSystem[] _particleSystems;

/// <summary>
/// Index of the active system, toggled between 0 and 1.
/// </summary>
private int _activeSystem;
private int _currentDiscreteSystemPosition;

public Vector3[] ValidParticleSystemPositions;
public Vector3[] ValidParticleSystemEulerAngles;

public Vector3 MinPositionRange;
public Vector3 MaxPositionRange;

public PositioningTypeEnum PositioningType;

public float FireVolume = 0.8f;

public enum PositioningTypeEnum {
	Range,
	Discrete
}

/// <summary>
/// Needs at least two child particle systems, since index 1 is addressed directly; the second
/// starts with emission off and the first plays its audio.
/// </summary>
private void Awake () {
	_particleSystems = GetComponentsInChildren<ParticleSystem>();
	foreach (ParticleSystem system in _particleSystems) {
		system.transform.eulerAngles = new Vector3(0f, 90f, 0f);
	}
	_particleSystems[1].enableEmission = false;
	_particleSystems[_activeSystem].audio.Play();
	_particleSystems[_activeSystem].audio.volume = FireVolume;
}

public void SlowShutDownSystems () {
	StartCoroutine(SlowWindDownSystem(_activeSystem));
}

private IEnumerator SlowWindDownSystem (int index) {
	// Each frame cuts the rate by 5, so a rate of 50 ends after 10 frames; then audio stops and
	// emission is turned off.
	while (_particleSystems[index].emissionRate > 0) {
		_particleSystems[index].audio.volume *= 0.9f;
		_particleSystems[index].emissionRate -= 5;
		_particleSystems[index].startSpeed *= 0.5f;
		yield return null;	
	}
	_particleSystems[index].audio.Stop();
	_particleSystems[index].enableEmission = false;
	
}

public void ActivateOtherSystemAtRandomPositionAndAngle() {
	// The old index is passed before _activeSystem toggles, so the coroutine keeps winding down
	// the previous system.
	StartCoroutine(FastWindDownSystem(_activeSystem));
	_activeSystem = (_activeSystem + 1) % 2;
	_particleSystems[_activeSystem].enableEmission = true;
	RandomisePositionAndAngle();
}

private IEnumerator FastWindDownSystem(int index) {
	while (_particleSystems[index].emissionRate > 0) {
		_particleSystems[index].audio.volume *= 0.6f;
		_particleSystems[index].emissionRate -= 20;
		_particleSystems[index].startSpeed *= 0.1f;
		yield return null;
	}
	_particleSystems[index].enableEmission = false;
	_particleSystems[index].audio.Stop();
}

public void RandomisePositionAndAngle() {
	if (PositioningType == PositioningTypeEnum.Range) {
		RandomisePosition();
		RandomiseAngle();
	}
	else if (PositioningType == PositioningTypeEnum.Discrete) {
		SelectRandomDiscreteEmitter();
	}
}

private void SelectRandomDiscreteEmitter() {
	_currentDiscreteSystemPosition = GetRandomDiscretePositionIndex();
	// The angle array is read with the same index, so it must be at least as long as the positions
	// array; only this path restarts the new system's audio.
	_particleSystems[_activeSystem].transform.localPosition = ValidParticleSystemPositions[_currentDiscreteSystemPosition];
	_particleSystems[_activeSystem].transform.eulerAngles = ValidParticleSystemEulerAngles[_currentDiscreteSystemPosition];
	
	_particleSystems[_activeSystem].audio.Play();
	_particleSystems[_activeSystem].audio.volume = FireVolume;
}

public void RandomiseAngle () {
	
	// The integer overload excludes its maximum, so this is 80 to 99 and goes into Y, while the 0
	// to 359 value goes into X.
	float xAngle = 90 + Random.Range(-10,10);
	float zAngle = Random.Range(0,360);
	_particleSystems[_activeSystem].transform.eulerAngles = new Vector3(zAngle, xAngle, 0);
}

public void RandomisePosition() {
	float x = Random.Range(MinPositionRange.x, MaxPositionRange.x);
	float y = Random.Range(MinPositionRange.y, MaxPositionRange.y);
	float z = Random.Range(MinPositionRange.z, MaxPositionRange.z);
	_particleSystems[_activeSystem].transform.localPosition = new Vector3(x,y,z);
}

public Vector3 GetCurrentParticlePosition () {
	return _particleSystems[_activeSystem].transform.position;
}

public void SetEmissionRate (float emissionRate) {
	_particleSystems[_activeSystem].emissionRate = emissionRate;
}

public void SetStartSpeed (float startSpeed) {
	_particleSystems[_activeSystem].startSpeed = startSpeed;
}

private int GetRandomDiscretePositionIndex () {
	// Adding 1 to Length-1 and wrapping never yields the current index: with 4 positions, index 2
	// and a roll of 3, (2+3)%4 gives 1.
	return (_currentDiscreteSystemPosition + Random.Range(1, ValidParticleSystemPositions.Length)) % ValidParticleSystemPositions.Length;
}

}
