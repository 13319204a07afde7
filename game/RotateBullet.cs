using UnityEngine;

public class RotateBullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 250 degrees per second around the local z axis, at any frame rate.
		transform.Rotate(new Vector3(0, 0, Time.deltaTime*250));
	}
}
