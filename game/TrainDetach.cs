using UnityEngine;

public class TrainDetach : MonoBehaviour {
	public Transform explosionPrefab;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void DoExplosion (Transform target)
	{
		// Spawns the effect at the target's pose and leaves the target itself alone.
		Instantiate (explosionPrefab, target.position, target.rotation);
	}
}
