/*
 * Coroutine that eases a transform's Z angle to a target, zeroing X and Y.
 */
using System.Collections;
using UnityEngine;

public static class NyetExtensions {
public static IEnumerator EulerRotateTo (this Transform transform, float zAngleTarget, float duration, Easer ease) {
	var elapsed = 0.0f;

	var start = transform.eulerAngles.z;
	// Angles above 180 are shifted down by 360, so 280 becomes -80 and the sweep is measured from
	// there.
	if (start > 180f) {
		start = -180f - (180f - start);
	}
	var range = zAngleTarget - start;

	while (elapsed < duration) {
		elapsed = Mathf.MoveTowards(elapsed, duration, Time.deltaTime);
		transform.eulerAngles = new Vector3(0f, 0f, start + range * ease(elapsed / duration));
		yield return 0;
	}
	transform.eulerAngles = new Vector3(0f, 0f, zAngleTarget);
}
}
