/*
 * Pause menu: pausing shows a Unity Ads video if one is ready, otherwise a Google interstitial,
 * then opens the dialog and sets Time.timeScale to 0; resume reverses both.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PauseMenuScript : MonoBehaviour {

	public GameObject PauseMenuDialog;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PauseButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				} else {
						FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
				}
		ShowPauseDialog ();
	}

	public void ResumeButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		HidePauseDialog ();
	}

	/// <summary>
	/// Time.timeScale is global and survives scene loads, so restart and home reset it to 1 before
	/// leaving the paused game.
	/// </summary>
	public void RestartButtonClicked ()
	{
		Time.timeScale = 1;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void HomeButtonClicked ()
	{
		Time.timeScale = 1;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel ("MainMenu");
	}

	void ShowPauseDialog ()
	{
		PauseMenuDialog.SetActive (true);
		Time.timeScale = 0;
	}

	void HidePauseDialog ()
	{
		PauseMenuDialog.SetActive (false);
		Time.timeScale = 1;
	}
}
