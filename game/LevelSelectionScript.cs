/*
 * Builds the 15-level selection screen from "totalLevels", the count of unlocked levels, which
 * defaults to 1. Start hides that many lock icons, highlights the latest level by enabling its
 * Animator, and fills in the number, name, description and reward texts. Choosing a level writes
 * "CurLevel", the 1–15 progress number, and "CurrentLevel", the scene number 1–5 that the 15
 * levels cycle through. The select button then opens GunSelection, which later loads "Level" +
 * CurrentLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
using UnityEngine.Advertisements;

public class LevelSelectionScript : MonoBehaviour {

	/// <summary>
	/// locks[i] and Levels[i] are the i-th children of the scene objects "Locks" and "Levels"; each
	/// needs at least 15 children in level order.
	/// </summary>
	private GameObject[] locks;
	private GameObject[] Levels;
	private int selectedLevel;
	public Text LevelNumberText;
	public Text LevelNameText;
	public Text LevelDescripitionText;
	public Text RewardText;

	string[] LevelNames = 		new string[15] {
		"First Kill", 
		"Second kill", 
		"Third Kill", 
		"Forth Kill", 
		"Fifth Kill",
		"Sixth Kill", 
		"Seventh Kill", 
		"Eight Kill", 
		"Ninth Kill", 
		"Tenth Kill",
		"Eleventh Kill", 
		"Twelveth kill", 
		"Thirteen kill", 
		"Fourteenth Kill", 
		"Fifteenth Kill"

	};

	string[] LevelDescripitions = 	new string[15] {
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.",
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.",
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd.", 
		"Prove your sniping skill and take out the gaurd."
		
	};
	/// <summary>
	/// Static so LevelCompleteScript can read it; the index is the level number minus 1, so level 3
	/// pays 3000.
	/// </summary>
	public static int[] RewardsCash = new int[15]{1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,11000,12000,13000,14000,15000};
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;

		locks = new GameObject[15];	
		Levels = new GameObject[15];


		// Defaults to 1, so level 1 is unlocked on first run; the value must stay within 1–15
		// because it indexes the 15-element arrays.
		int totalLevelsPlayed = PlayerPrefs.GetInt ("totalLevels", 1);

		selectedLevel = totalLevelsPlayed - 1; //Level 1 is 0.
		// Maps progress to a scene: level 7 gives 7 % 5 = 2, and level 10 gives 0, which becomes
		// 5.
		int curLevel = (selectedLevel + 1) % 5;
		if (curLevel == 0) {
						curLevel = 5;
				}
		PlayerPrefs.SetInt ("CurrentLevel", curLevel);
		PlayerPrefs.SetInt ("CurLevel", selectedLevel + 1);
		// Assign Locks
		GameObject Locks = GameObject.Find("Locks");
		GameObject Lvls = GameObject.Find("Levels");
		for (int i =0; i <15; i++) {
			locks[i] = Locks.transform.GetChild(i).gameObject;
		}
		for (int i =0; i <15; i++) {
			Levels[i] = Lvls.transform.GetChild(i).gameObject;
		}
		
		// All locks are shown first, then the first totalLevelsPlayed are hidden; a value of 4
		// unlocks levels 1–4.
		for (int i = 0; i < 15; i++) {
			locks [i].SetActive (true);
		}
		for (int i = 0; i < totalLevelsPlayed; i++) {
			locks [i].SetActive (false);
		}

		// The Animator acts as the selection highlight, so only the chosen level's Animator is
		// left enabled.
		HideAllHovers ();

		Levels[selectedLevel].GetComponent<Animator>().enabled = true;

		SetLevelInfo (selectedLevel);
	}

	/// <summary>
	/// levelno is 0-based and is shown 1-based; 0 displays "1 / 15".
	/// </summary>
	void SetLevelInfo (int levelno)
	{
		LevelNumberText.text = (levelno+1) + " / 15";
		LevelNameText.text = LevelNames [levelno];
		LevelDescripitionText.text = LevelDescripitions [levelno];
		RewardText.text = RewardsCash [levelno].ToString();
	}

	void HideAllHovers ()
	{
		for (int i = 0; i < 15; i++) {
			Levels[i].GetComponent<Animator>().enabled = false;
		}
	}

	/// <summary>
	/// level is 0-based and goes through the same 1–5 scene mapping as Start.
	/// </summary>
	public void LevelButtonClicked (int level)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		HideAllHovers ();
		Levels [level].GetComponent<Animator> ().enabled = true;
		SetLevelInfo (level);

		int curLevel = (level + 1) % 5;
		if (curLevel == 0) {
			curLevel = 5;
		}
		PlayerPrefs.SetInt ("CurLevel", level + 1);
		PlayerPrefs.SetInt ("CurrentLevel", curLevel);
	}

	public void SelectButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Application.LoadLevel ("GunSelection");
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void BackButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				}
		Application.LoadLevel ("MainMenu");
	}
}
