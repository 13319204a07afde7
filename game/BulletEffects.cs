/*
 * Runs a short slow-motion shot from a child camera: ShowBulletEffect turns off the main and
 * FakeCamera views, turns on the child GaurdCamera and slows time. RevertBulletEffects then
 * restores all of these and removes this component, so the effect plays once per instance.
 */
using UnityEngine;

public class BulletEffects : MonoBehaviour {
	
	private GameObject MainCamera;
	private GameObject GaurdCamera;
	private GameObject FakeCamera;

    private bool isRevertBulletEffect;

    public BulletEffects()
    {
    }

	// Use this for initialization
	void Start () {
        isRevertBulletEffect = false;

		MainCamera  = GameObject.Find("Main Camera");
		GaurdCamera = transform.FindChild("GaurdCamera").gameObject;
		FakeCamera = GameObject.Find("FakeCamera");
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ShowBulletEffect(){
		MainCamera.GetComponent<Camera> ().enabled = false;
		FakeCamera.GetComponent<Camera>().enabled = false;
		GaurdCamera.GetComponent<Camera> ().enabled = true;

		Time.timeScale=0.4f;

		// Invoke counts scaled time, so at a 0.4 time scale the one-second delay lasts about 2.5
		// real seconds.
		Invoke ("RevertBulletEffects", 1f);
	}

	void RevertBulletEffects(){
		MainCamera.GetComponent<Camera> ().enabled = true;
		FakeCamera.GetComponent<Camera>().enabled = true;
		GaurdCamera.GetComponent<Camera> ().enabled = false;

		Time.timeScale=1;

		Destroy (GetComponent<BulletEffects> ());
	}
}
