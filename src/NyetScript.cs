/*
 * Moves a gauge needle image between MinZRotation and MaxZRotation in proportion to the nyet
 * value, starting a new randomly timed, jittered rotation whenever the previous one's time is up.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NyetScript : MonoBehaviour {

public float _nyetValue;
public float MinZRotation = 80f;
public float MaxZRotation = -80f;

public float MinRandomEaseTime = 0.1f;
public float MaxRandomEaseTime = 0.5f;

public float Jumpyness = 0.1f;
public float JumpynessBaseline = 0.05f;

private Image _needle;
private bool _jumping = false;

// Use this for initialization
private void Start () {
	_needle = GetComponent<Image>();
	_needle.transform.eulerAngles = new Vector3(0f, 0f, MaxZRotation);
}

public void SetNyetValue (float nyetValue) {
	_nyetValue = nyetValue;
}

// Update is called once per frame
private void Update () {
	if (!_jumping) {
		StartCoroutine(StartJump());
	}
}

private IEnumerator StartJump () {
	_jumping = true;
	// Calculate values
	float easeTime = Random.Range(MinRandomEaseTime, MaxRandomEaseTime);
	float ZRange = MaxZRotation - MinZRotation;
	float nyetZFromMin = _nyetValue * ZRange;
	// With the defaults and a value of 0.5, the base target is 0 and the bounds are 16 and -16,
	// since the value term and the baseline each give 8 degrees.
	float deltaRange = Random.Range(-nyetZFromMin * Jumpyness - (JumpynessBaseline * ZRange), nyetZFromMin * Jumpyness + (JumpynessBaseline * ZRange));
	StartCoroutine(_needle.transform.EulerRotateTo(MinZRotation + nyetZFromMin + deltaRange, easeTime, Ease.FromType(EaseType.Linear)));
	yield return new WaitForSeconds(easeTime);
	_jumping = false;
}
}
