/*
 * Main menu: starts Unity Ads, swaps the rate-us and exit dialogs with the main button group, and
 * sends play to level selection. A counter in "ShowRateDialog" brings up the rate dialog every
 * third visit until the like button sets "AlreadyRated". Escape or quit opens the exit dialog,
 * first showing a Unity Ads video or, when none is ready, a Google interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
using UnityEngine.Advertisements;

public class MainMenuScriptNew : MonoBehaviour {

	public GameObject MainMenuButtons;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;
	// Use this for initialization

	void Start () {
		Time.timeScale = 1;
		Advertisement.Initialize("UNITY_ADS_GAME_ID", false);

		RateUsDialog.SetActive (false);
		ExitDialog.SetActive (false);
		MainMenuButtons.SetActive (true);

		// The counter starts at 1 and is incremented after each check, so an unrated player sees
		// the dialog on visits 3, 6, 9 and so on.
		int currentCounter = PlayerPrefs.GetInt ("ShowRateDialog", 1);
		int alreadyRated = PlayerPrefs.GetInt ("AlreadyRated");
		if (alreadyRated == 0) {
						//Not rated
						if (currentCounter % 3 == 0) {
								ShowRateDialog ();
						}
				}
		currentCounter++;
		PlayerPrefs.SetInt ("ShowRateDialog", currentCounter);
	}
	
	public void PlayButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel ("LevelSelection");
	}
	// Update is called once per frame
	void Update () {
		// On Android, Unity reports the back key as KeyCode.Escape.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			ShowExitDialog ();
		}
	}

	public void ShowRateDialog ()
	{
		RateUsDialog.SetActive (true);
		MainMenuButtons.SetActive (false);
	}

	/// <summary>
	/// The flag is saved before the store page opens, so the rate prompt does not come back.
	/// </summary>
	public void LikeButtonClicked ()
	{
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
		Application.OpenURL ("market://details?id=com.example.grand.theft.train.sniper");
	}
	
	public void LaterButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
	}
	
	public void ShowExitDialog ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				} else {
						FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
				}
		MainMenuButtons.SetActive (false);
		ExitDialog.SetActive (true);
	}
	
	public void YesButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.Quit ();
	}

	public void NoButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		MainMenuButtons.SetActive (true);
		ExitDialog.SetActive (false);
	}
	
	public void QuitButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		ShowExitDialog ();
	}

	public void MoreAppsButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.OpenURL ("market://search?q=pub:Example Games");
	}
}
