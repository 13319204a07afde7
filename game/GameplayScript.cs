/*
 * Runs a level's win and loss flow from a kill count stored in PlayerPrefs under TargetKilled,
 * which Start resets and Update reads every frame. The first kill alerts all guards and starts a
 * KillPlayer/DoDamage loop that costs one HP per interval. Reaching TotalKillCount or losing all
 * HP shows a banner, then an interstitial after a delay, and finally the result dialog with time
 * frozen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour {

	public GameObject LevelCompleteDialog;
	public GameObject LevelFailDialog;
	public Text KillText;
	public int TotalKillCount;
	/// <summary>
	/// The field is static, so every instance shares it; it copies the PlayerPrefs value each
	/// frame.
	/// </summary>
	public static int currentKillCount;

	private bool isGameComplete;

	private bool isAlert;

	public float KillAfterAlert;
	public float HP;
	public float BounusEnemyKillTime;

	public GameObject HealthBar;

	private Text LevelText;

	private float TotalHp;

    public GameObject[] GameButtons;

    public GameObject LFailed;

    public GameObject LComplete;

    // Use this for initialization
    void Start() {

        BounusEnemyKillTime = 0F;

        TotalHp = HP;
		isAlert = false;

		PlayerPrefs.SetInt("TargetKilled", 0);
		PlayerPrefs.SetInt("TotalTargets", TotalKillCount);

		isGameComplete = false;

		currentKillCount = 0;

		if (!isAlert) {
			PlayerPrefs.SetInt("IsAlert", 0);
		} else if (isAlert) {
			PlayerPrefs.SetInt("IsAlert", 1);
		}

		LevelText = GameObject.Find ("LevelText").GetComponent<Text> ();
		LevelText.text = "Level " + PlayerPrefs.GetInt ("CurLevel");
	}
	
	// Update is called once per frame
	void Update () {
		currentKillCount = PlayerPrefs.GetInt ("TargetKilled");

		// The alert runs only once, because isAlert stays true after the first kill.
		if (currentKillCount == 1 && !isAlert) {
			isAlert = true;
			if (!isAlert) {
				PlayerPrefs.SetInt ("IsAlert", 0);
			}
			else if(isAlert) {
				PlayerPrefs.SetInt("IsAlert", 1);
			}
			AlertAllGaurds();
			
		}

		if (KillText != null) {
			KillText.text = currentKillCount + " / " + TotalKillCount;
		}

		// isGameComplete keeps the completion sequence from starting again on later frames.
		if (currentKillCount == TotalKillCount && !isGameComplete) {
			ShowGameComplete();
		}

	}

	public void ShowGameOver(){
        isGameComplete = true;

        LFailed.SetActive(true);

        FindObjectOfType<CameraShake> ().shake = 0;

        GameButtonsStatus(false);

        // Invoke runs on scaled time, so GameOver and GameCompleted set timeScale to 0 only at the
        // end of the chain.
        Invoke ("ShowAdGamefail", 1.5f);
	}

	public void ShowGameComplete(){
        isGameComplete = true;

        LComplete.SetActive(true);

        GameButtonsStatus(false);

        Invoke("ShowAdGameComplete", 1.5f);

    }

    public void ShowAdGameComplete() {
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Invoke("GameCompleted", 2F);
    }

    public void ShowAdGamefail() {
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();

        Invoke("GameOver", 2F);
    }

    void GameOver() {
        LFailed.SetActive(false);
        GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
        LevelFailDialog.SetActive(true);
        Time.timeScale = 0;
    }

    public void GameButtonsStatus(bool flag) {
        for (int i = 0; i < GameButtons.Length; i++) {
            GameButtons[i].SetActive(flag);
        }
    }

    void GameCompleted()
    {
        LComplete.SetActive(false);
        int CurLevel = PlayerPrefs.GetInt("CurLevel");
        int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);

        // Unlocks one more level only when the highest unlocked level is beaten and is not the
        // last of the 15; with totalLevels 3, winning level 3 gives 4, winning level 2 keeps 3.
        if (CurLevel == totalLevels && totalLevels < 15) { 
            totalLevels += 1;
            PlayerPrefs.SetInt("totalLevels", totalLevels);
        }

        GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
        LevelCompleteDialog.SetActive(true);
        Time.timeScale = 0;
    }

	/// <summary>
	/// Waits KillAfterAlert plus BounusEnemyKillTime and then deals one hit. DoDamage starts a new
	/// KillPlayer, so hits repeat at that interval: 3 plus 2 gives one hit every 5 seconds.
	/// </summary>
	IEnumerator KillPlayer(){
		if (isGameComplete) {
			StopAllCoroutines ();
		}

		yield return new WaitForSeconds(KillAfterAlert + BounusEnemyKillTime);

		// A level that ended during the wait takes no more hits.
		if (!isGameComplete) {
			DoDamage ();
		}
	}

	void DoDamage(){
		HP = HP - 1;
		GameObject.Find ("PlayerDeathSound").GetComponent<AudioSource> ().Play ();
		BleedBehavior.BloodAmount += Mathf.Clamp01(0.8f);
		FindObjectOfType<CameraShake> ().shake = 1;
		// Slides the health bar left by 130/TotalHp per hit, so with 5 HP each hit moves it 26
		// units and five hits move it 130.
		HealthBar.transform.localPosition = new Vector3 (HealthBar.transform.localPosition.x - (130/TotalHp), 1, 1);
		
		if (HP == 0) {
            ShowGameOver ();
		}

		StartCoroutine (KillPlayer ());
	}

	void AlertAllGaurds(){
		// Guards are found by the Player tag, the same tag the bullet script treats as a guard
		// hit.
		GameObject[] Gaurds = GameObject.FindGameObjectsWithTag ("Player");
		GameObject[] GaurdFlashes = GameObject.FindGameObjectsWithTag ("EnemyMuzzleFlash");

		foreach (GameObject Gaurd in Gaurds) {
			Gaurd.GetComponent<Animator>().SetBool("Fire", true);
		}

		foreach (GameObject GaurdFlash in GaurdFlashes) {
			GaurdFlash.transform.parent.GetComponent<Animator>().enabled = true;
		}

        StartCoroutine (KillPlayer ());
	}

	public void StopEnemyFiringAtLastBullet(){
		// Stopping all coroutines ends the damage loop until SetBonusTime or AlertAllGaurds starts
		// it again.
		StopAllCoroutines ();
	}

	public void SetBonusTime(){
        // The restart resets the wait, so the next hit comes a full interval after this call.
        StopAllCoroutines ();
		StartCoroutine (KillPlayer ());
	}

}
