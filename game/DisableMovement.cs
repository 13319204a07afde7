using UnityEngine;

public class DisableMovement : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StopMovement(){
		// Stops the path, then disables splineMove so it no longer updates.
		GetComponent<SWS.splineMove> ().Stop ();
		GetComponent<SWS.splineMove> ().enabled = false;
	}

	public void PathComplete(){
	}
}
