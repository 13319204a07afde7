/*
 * Level-failed screen buttons: restart reloads the current scene, and home plays a ready Unity Ads
 * video and opens the main menu; both reset Time.timeScale to 1 first.
 */
using UnityEngine;
using SWS;
using UnityEngine.Advertisements;	

public class LevelFailScript : MonoBehaviour {

		
	// Use this for initialization
	void Start () {
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	public void RestartButtonClicked ()
	{
		Time.timeScale = 1;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void HomeButtonClicked ()
	{
		Time.timeScale = 1;
		if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				}
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel ("MainMenu");
	}
}
