/*
 * While enabled, jitters the target's local position each frame by a random offset scaled by
 * power, then removes it on the next frame. The jitter runs for duration seconds of unscaled time.
 */
using System.Collections;
using UnityEngine;

public class Shake : MonoBehaviour {
	public Transform target;
	public Vector3 power = new Vector3(0.1f, 0.2f, 0f);
	public float duration = 0.1f;

	Vector3 offset;

	void OnEnable() {
		if (!target) target = Camera.main.transform;
		StartCoroutine(DoShake());
	}

	void OnDisable() {
		// Removes an offset that is still applied if the shake stops between frames.
		if (target && offset != Vector3.zero) target.localPosition -= offset;
		StopAllCoroutines();
	}

	public IEnumerator DoShake() {
		var t = 0f;

		while (t <= duration) {
			offset = target.localRotation * Vector3.Scale(Random.onUnitSphere,power);

			target.localPosition += offset;
			yield return null;
			target.localPosition -= offset;
			offset = Vector3.zero;

			// Unscaled time keeps the shake running even at a time scale of zero.
			t += Time.unscaledDeltaTime;
		}
	}
}
