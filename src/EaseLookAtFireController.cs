/*
 * Turns this object to face the fire controller's active particle system, easing over
 * LookAtEaseTime; Start must find the controller before RotateToFireController is called.
 */
using System.Collections;
using UnityEngine;

public class EaseLookAtFireController : MonoBehaviour {

private FireControllerScript _fireController;
private Transform _transform;
public float DelayTime;
public EaseType EaseFunction;
public float LookAtEaseTime = 1.5f;

// Use this for initialization
private void Start () {
	_fireController = FindObjectOfType<FireControllerScript>();
	_transform = transform;
}

public void RotateToFireController () {
	StartCoroutine(StartRotation());
}

private IEnumerator StartRotation () {
	if (DelayTime > 0f) {
		yield return new WaitForSeconds(DelayTime);
	}
	// The fire position is read after the delay, so if the active system switches during the wait,
	// the new one is faced.
	Vector3 toDirection = (_fireController.GetCurrentParticlePosition() - _transform.position).normalized;
	Quaternion rotation = Quaternion.LookRotation(toDirection);
	StartCoroutine(Auto.RotateTo(_transform, rotation, LookAtEaseTime, EaseFunction));
}

}
