/*
 * DoExplosion spawns the explosion at the drum's first child, switches from the bullet camera to
 * "OilDrumCamera" (found in Start), hides the drum mesh, stores GameplayScript's kill total as
 * "TargetKilled", and starts the death animation on every object tagged Player.
 */
using UnityEngine;

public class OilDrumScript : MonoBehaviour {
	public Transform explosionPrefab;
	GameObject OilDrumCamera;
	public GameObject BulletCamera;
	
	// Use this for initialization
	void Start () {
		OilDrumCamera = GameObject.Find ("OilDrumCamera");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DoExplosion ()
	{
		Instantiate (explosionPrefab, transform.GetChild(0).position, transform.GetChild(0).rotation);
		OilDrumCamera.GetComponent<Camera> ().enabled = true;
		BulletCamera.GetComponent<Camera> ().enabled = false;
		GetComponent<MeshRenderer> ().enabled = false;
		PlayerPrefs.SetInt ("TargetKilled", FindObjectOfType<GameplayScript> ().TotalKillCount);
		GameObject[] ObjectsToKill = GameObject.FindGameObjectsWithTag ("Player");
		foreach (GameObject gb in ObjectsToKill) {
						gb.GetComponent<Animator> ().applyRootMotion = true;
						gb.GetComponent<Animator> ().SetBool ("Death", true);
				}
	}
}
