/*
 * Holds a level paused behind its objective dialog: Start hides the game buttons and sets
 * Time.timeScale to 0, and OK closes the dialog, restores the buttons and time, then shows the gun
 * and plays its "TakeIn" animation.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject[] GameButtons;
	public GameObject Gun;
	public GameObject ObjectiveDialog;
	// Use this for initialization
	void Start () {
		GameButtonsStatus (false);
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OkButtonClicked ()
	{
		HideObjectiveDialog ();
	}

	void GameButtonsStatus (bool flag)
	{
		foreach (GameObject gb in GameButtons) {
						gb.SetActive (flag);
				}
	}

	void HideObjectiveDialog ()
	{
		ObjectiveDialog.SetActive (false);
		GameButtonsStatus (true);
		Time.timeScale = 1;
		Gun.SetActive (true);
		Gun.GetComponent<Animation>().Play("TakeIn");
	}
}
