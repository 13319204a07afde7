/*
 * Sets up a level scene. It shows only the gun body chosen in PlayerPrefs SelectedGun and loads
 * the shared Level1Environment prefab from Resources. For the Level5 scene it also lifts that
 * environment to height 106 and hides Level5Terrain.
 */
using UnityEngine;

public class GunSelectedScript : MonoBehaviour {

	private GameObject Gun1;
	private GameObject Gun2;
	private GameObject Gun3;
	private GameObject Gun4;

	// Use this for initialization
	void Start () {
		// These lookups run before DisableAllGuns because GameObject.Find only returns active
		// objects.
		Gun1 = GameObject.Find ("Gun1Body");
		Gun2 = GameObject.Find ("Gun2Body");
		Gun3 = GameObject.Find ("Gun3Body");
		Gun4 = GameObject.Find ("Gun4Body");

		DisableAllGuns ();
		EnableSelectedGun ();

		EnableEnvironmnet ();

		if (Application.loadedLevelName == "Level5") {
			DisableExtraTerrainForLevel5();
		}

	}
	
	void DisableAllGuns() {
		Gun1.SetActive(false);
		Gun2.SetActive(false);
		Gun3.SetActive(false);
		Gun4.SetActive(false);

	}

	void EnableSelectedGun(){
		int SelectedGun = PlayerPrefs.GetInt ("SelectedGun", 1);
		// A missing SelectedGun key defaults to 1; any value outside 1 to 4 leaves every gun
		// hidden.
		if (SelectedGun == 1) {
			Gun1.SetActive(true);
		} else if (SelectedGun == 2) {
			Gun2.SetActive (true);
		} else if (SelectedGun == 3) {
			Gun3.SetActive (true);
		} else if (SelectedGun == 4) {
			Gun4.SetActive (true);
		}
	}

	void EnableEnvironmnet(){
		GameObject Environment = Instantiate (Resources.Load ("Level1Environment") as GameObject);
		// Renaming drops the (Clone) suffix that Instantiate adds, so the object carries the
		// prefab's plain name.
		Environment.name = "Level1Environment";

		if (Application.loadedLevelName == "Level5") {
			Environment.transform.localPosition = new Vector3(Environment.transform.localPosition.x, 106, Environment.transform.localPosition.z);
		}
	}

	void DisableExtraTerrainForLevel5(){
		GameObject Level5Terrain = GameObject.Find ("Level5Terrain");
		Level5Terrain.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
