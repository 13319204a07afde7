/*
 * Jitters a transform around the position it had when enabled while shake is positive, counting
 * shake down by decreaseFactor per second; shake 1 with factor 1 lasts about one second before the
 * position snaps back.
 */
using UnityEngine;

 public class CameraShake : MonoBehaviour {

	public Transform camTransform;

	public float shake;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	private Vector3 originalPos;

	void Awake() {
		if (camTransform == null) {
			camTransform = GetComponent<Transform>();
		}
	}

	void OnEnable(){
		originalPos = camTransform.localPosition;
	}

	void Update() {
		if (shake > 0) {
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

			shake -= Time.deltaTime * decreaseFactor;
		} else {
			shake = 0.0f;
			camTransform.localPosition = originalPos;
		}
	}
}
