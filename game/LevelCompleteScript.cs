using UnityEngine;
using UnityEngine.UI;
using SWS;
using UnityEngine.Advertisements;

public class LevelCompleteScript : MonoBehaviour {


	public Text RewardText;
	// Use this for initialization
	void Start () {
		GiveRewardText ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void GiveRewardText ()
	{
		// CurLevel is 1-based and RewardsCash 0-based, so level 1 shows RewardsCash[0].
		RewardText.text = LevelSelectionScript.RewardsCash [PlayerPrefs.GetInt ("CurLevel") - 1].ToString ();
	}

	public void NextButtonClicked ()
	{
		Time.timeScale = 1;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		int curLvl = PlayerPrefs.GetInt ("CurLevel");
		curLvl++;
		// After the last of the fifteen levels, play goes on from level 1.
		if (curLvl > 15) {
			curLvl = 1;
		}
		// Fifteen levels share five scenes. Example: CurLevel 7 becomes 8, and 8 % 5 = 3, so the
		// Level3 scene loads.
		int leftLvl = curLvl % 5;
		if (leftLvl == 0) {
						leftLvl = 5;
				}
		PlayerPrefs.SetInt ("CurLevel", curLvl);
		PlayerPrefs.SetInt ("CurrentLevel", leftLvl);
		Application.LoadLevel ("Level" + leftLvl);
	}

	public void HomeButtonClicked ()
	{	
		Time.timeScale = 1;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				}
		Application.LoadLevel ("MainMenu");
	}
}
