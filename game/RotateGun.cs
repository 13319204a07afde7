using UnityEngine;

public class RotateGun : MonoBehaviour {

	// Use this for initialization
	float speed;
	void Start () {
		speed = 30;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 30 degrees per second around y. Stops while timeScale is 0.
		transform.Rotate(new Vector3(0, Time.deltaTime*speed,0));
	}
}
