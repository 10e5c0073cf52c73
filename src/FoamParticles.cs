/*
 * Raises the attached particle system's emission and switches its gravity modifier to the boost
 * values for BoostTime seconds, then sets both to the base values.
 */
using System.Collections;
using UnityEngine;

public class FoamParticles : MonoBehaviour {

private ParticleSystem _particles;

private bool boosting = false;

public int BaseEmissionRate = 30;
public int BoostEmissionRate = 250;
public float BaseGravityMultiplier = 5f;
public float BoostGravityMultiplier = 0.5f;
public float BoostTime = 0.5f;
// Use this for initialization
private void Start () {
	_particles = GetComponent<ParticleSystem>();
}

public void BoostParticles() {
	// Calls made during a boost are ignored rather than extending it.
	if (!boosting) {
		boosting = true;
		StartCoroutine(Boost());
	}
}

private IEnumerator Boost() {
	_particles.emissionRate = BoostEmissionRate;
	_particles.gravityModifier = BoostGravityMultiplier;
	yield return new WaitForSeconds(BoostTime);
	_particles.emissionRate = BaseEmissionRate;
	_particles.gravityModifier = BaseGravityMultiplier;
	boosting = false;
}

}
