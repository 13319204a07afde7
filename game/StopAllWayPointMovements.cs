using UnityEngine;
using SWS;

public class StopAllWayPointMovements : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Halts every splineMove in the scene. It is private, so it is reached only by name, for
	/// example through SendMessage or Invoke.
	/// </summary>
	void stopAllMovement ()
	{
		splineMove[] sMoveScripts = FindObjectsOfType<splineMove>();
		foreach (splineMove s in sMoveScripts) {
			s.Stop ();
		}
	}
}
