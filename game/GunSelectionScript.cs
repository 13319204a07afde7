/*
 * Drives the rifle-selection screen: the arrow buttons cycle four gun models and info panels,
 * currentGun picks the one shown, and ShowGunStatus sets the lock, buy button and price from the
 * PlayerPrefs "Gun{n}Status" keys. Gun 1 is treated as owned; guns 2–4 cost coins from "UserCash",
 * which are taken only after the buy dialog is confirmed. The Soomla lifetime item unlocks guns
 * 2–4, whether it is bought here or already owned at start or when the store finishes
 * initializing. Selecting an owned gun stores "SelectedGun", shows the loading overlay, requests
 * an interstitial after 0.5 s and loads the level scene after 2 s.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
using UnityEngine.Advertisements;
using System.Xml.Serialization;
using Soomla.Store;

public class GunSelectionScript : MonoBehaviour {
	
	public Text cashText;
	public GameObject BuyButton;
	public GameObject Locked;
	/// <summary>
	/// Indexed by gun number minus 2, so element 0 is gun 2's price; it needs at least three
	/// entries, for guns 2–4.
	/// </summary>
	public int[] gunPrices;	
	public Text GunPriceText;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject VideoButton;
	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;
	public GameObject Gun4;
	public GameObject gunInfo1;
	public GameObject gunInfo2;
	public GameObject gunInfo3;
	public GameObject gunInfo4;
	

	/// <summary>
	/// 1-based number of the displayed gun, 1 to 4; it builds the "Gun{n}Status" key and, minus 2,
	/// indexes gunPrices.
	/// </summary>
	private int currentGun;

	public GameObject unlockAll;

	// Use this for initialization
	void Awake () {
		currentGun = 1;
		// Subscribed in Awake and removed in OnDestroy, so the static store events stop reaching
		// this object once the scene unloads.
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnItemPurchased += onItemPurchased;
	}

	void OnDestroy () {
		StoreEvents.OnSoomlaStoreInitialized -= onSoomlaStoreInitialized;
		StoreEvents.OnItemPurchased -= onItemPurchased;
	}

	void Start () {
		// GameConstants.soomlaInit is a static flag, and statics outlive scene loads, so the store
		// is initialized only once per run even when this scene is reopened.
		if(!GameConstants.soomlaInit)
		{
			GameConstants.soomlaInit = true;
			SoomlaStore.Initialize(new SoomlaIAPScript());
		}
		// When the store is not initialized yet, onSoomlaStoreInitialized repeats this check once
		// it is.
		if (StoreInventory.GetItemBalance (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID) > 0 && SoomlaStore.Initialized) {
			UnlockAllGuns ();
			this.unlockAll.SetActive(false);
		}

		Time.timeScale = 1;
		HideAllGuns();
		HideAllInfo();
		gunInfo1.SetActive(true);
		Gun1.SetActive(true);
		// A missing key reads as 0; the leading space is part of the displayed text.
		cashText.text = " "+ PlayerPrefs.GetInt("UserCash");
	}

	/// <summary>
	/// Only the lifetime item unlocks the guns and hides the unlock-all button; other purchases are
	/// ignored here.
	/// </summary>
	public void onItemPurchased(PurchasableVirtualItem pvi, string payload)
	{
			
		if(pvi.ItemId.Equals(SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID))
		{
			UnlockAllGuns();
			this.unlockAll.SetActive(false);
		}
	}

	public void onSoomlaStoreInitialized()
	{
			
		if (StoreInventory.GetItemBalance (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID) > 0) {
			UnlockAllGuns ();
			this.unlockAll.SetActive (false);
		}
	}

	/// <summary>
	/// Writes status 1 for guns 2–4, then refreshes the lock display for whichever gun is currently
	/// shown.
	/// </summary>
	public void UnlockAllGuns ()
	{
		PlayerPrefs.SetInt ("Gun2Status", 1);
		PlayerPrefs.SetInt ("Gun3Status", 1);
		PlayerPrefs.SetInt ("Gun4Status", 1);
		ShowGunStatus (currentGun);
	}

	/// <summary>
	/// Only starts the store purchase; the unlock itself happens in onItemPurchased.
	/// </summary>
	public void unlockAllButtonClicked()
	{
			
		StoreInventory.BuyItem (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID);
	}

	void HideAllInfo ()
	{
		gunInfo1.SetActive (false);
		gunInfo2.SetActive (false);
		gunInfo3.SetActive (false);
		gunInfo4.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// The arrow buttons are recomputed every frame and stay hidden while a dialog is open, so
		// the dialog acts on the rifle it was opened for.
		if (currentGun == 1) {
						leftButton.SetActive(false);
				} else {
						leftButton.SetActive(!BuyDialog.active && !NotEnoughCashDialog.active);
				}

		if (currentGun == 4) {
						rightButton.SetActive(false);
				} else {
						rightButton.SetActive(!BuyDialog.active && !NotEnoughCashDialog.active);
				}

		// The video button is visible only while a Unity Ads video is ready.
		if (Advertisement.IsReady ()) {
						VideoButton.SetActive(true);
				} else {
						VideoButton.SetActive(false);
				}
	}

	public void BackButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				}
		Application.LoadLevel ("LevelSelection");
	}

	/// <summary>
	/// The model and info are switched using the old value of currentGun before it is decremented;
	/// for example, at gun 3 the Gun2 model and info are shown, then currentGun becomes 2.
	/// </summary>
	public void LeftButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if (currentGun == 1) {
						// Do NOthing
				} else if (currentGun == 2) {
						HideAllGuns ();
						Gun1.SetActive (true);
						HideAllInfo();
						gunInfo1.SetActive(true);
				} else if (currentGun == 3) {
						HideAllGuns ();
						Gun2.SetActive (true);
						HideAllInfo();
						gunInfo2.SetActive(true);
				} else if (currentGun == 4) {
						HideAllGuns ();
						Gun3.SetActive (true);
						HideAllInfo();
						gunInfo3.SetActive(true);
				}

		if (currentGun == 1) {
						currentGun = 4;
				} else {
						currentGun--;
				}
		ShowGunStatus (currentGun);
		
	}

	private void HideAllGuns ()
	{
		Gun1.SetActive (false);
		Gun2.SetActive (false);
		Gun3.SetActive (false);
		Gun4.SetActive (false);
	}

	/// <summary>
	/// This mirrors LeftButtonClicked: at gun 2, the Gun3 model and info are shown, then currentGun
	/// becomes 3.
	/// </summary>
	public void RightButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		if (currentGun == 1) {
						HideAllGuns ();
						Gun2.SetActive (true);
						HideAllInfo();
						gunInfo2.SetActive(true);
				} else if (currentGun == 2) {
						HideAllGuns ();
						Gun3.SetActive (true);
						HideAllInfo();
						gunInfo3.SetActive(true);
				} else if (currentGun == 3) {
						HideAllGuns ();
						Gun4.SetActive (true);
						HideAllInfo();
						gunInfo4.SetActive(true);
				} else if (currentGun == 4) {
						// Do NOthing
				
				}
		
		if (currentGun == 4) {
						currentGun = 1;
				} else {
						currentGun++;
				}
		ShowGunStatus (currentGun);
		
	}

	void Cheat ()
	{
		for (int i = 1; i <= 4; i++) 
		{
			PlayerPrefs.SetInt ("Gun"+i+"Status", 1);
		}
	}

	/// <summary>
	/// Status 0 (or a missing key) shows the lock, the buy button and a price such as "1500 coins"
	/// for gun 2 when gunPrices[0] is 1500; status 1 clears all three. Gun 1 skips the lookup and
	/// always shows as owned.
	/// </summary>
	void ShowGunStatus (int gunNumber)
	{
		if (gunNumber != 1) {
			int x = PlayerPrefs.GetInt ("Gun"+gunNumber+"Status");
			if (x == 0) {
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				GunPriceText.text = gunPrices [gunNumber - 2] + " coins";
			} else if (x == 1) {
				Locked.SetActive (false);
				BuyButton.SetActive (false);
				GunPriceText.text = string.Empty;
			}
		} else if (gunNumber == 1) {
			Locked.SetActive (false);
			BuyButton.SetActive (false);
			GunPriceText.text = string.Empty;
		}
	}

	/// <summary>
	/// Compares the balance with the current gun's price and opens the matching dialog; the lock
	/// widgets and arrows are hidden while it is open. No cash is taken here.
	/// </summary>
	public void BuyButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		int x = PlayerPrefs.GetInt ("UserCash");
		if (x >= gunPrices [currentGun-2]){
			BuyDialog.SetActive(true);
			HideLockedButtons();
		}else {
			NotEnoughCashDialog.SetActive(true);
			HideLockedButtons();
		}
	}

	private void HideLockedButtons ()
	{
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		leftButton.SetActive(false);
		rightButton.SetActive(false);
	}

	/// <summary>
	/// Runs when a dialog is cancelled; the gun is still locked on these paths, so the lock and buy
	/// button reappear.
	/// </summary>
	private void ShowLockedButtons ()
	{
		BuyButton.SetActive (true);
		Locked.SetActive (true);
		leftButton.SetActive(true);
		rightButton.SetActive(true);
	}

	public void OkButtonNotEnoughCash ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		NotEnoughCashDialog.SetActive(false);
		ShowLockedButtons();
	}

	public void NoButtonClickedBuyDialog()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		BuyDialog.SetActive(false);
		ShowLockedButtons();
	}

	/// <summary>
	/// Marks the gun as owned and deducts its price; for example, 5000 cash minus a 2000 price
	/// leaves 3000 shown. The lock widgets stay hidden because HideLockedButtons ran when the
	/// dialog opened.
	/// </summary>
	public void YesButtonClickedBuyDialog()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		BuyDialog.SetActive(false);
		leftButton.SetActive(true);
		rightButton.SetActive(true);

		PlayerPrefs.SetInt ("Gun" + currentGun + "Status", 1);
		int x = PlayerPrefs.GetInt ("UserCash");
		x -= gunPrices [currentGun - 2];
		PlayerPrefs.SetInt ("UserCash", x);

		cashText.text = x + string.Empty;
	}

	public void nextButtonClicked()
	{
		
	}

	public void SelectButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		int x = PlayerPrefs.GetInt ("Gun" + currentGun + "Status");
		// Owned guns and gun 1 start loading; locked guns fall through to the buy flow.
		if (x == 1 || currentGun == 1) {
						// Load the gun
						PlayerPrefs.SetInt ("SelectedGun", currentGun);
						GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
						GameObject.Find ("Loading").transform.GetChild (0).gameObject.SetActive (true);
						// Invoke delays follow Time.timeScale, which Start set to 1, so the ad
						// comes at 0.5 s and the level at 2 s.
						Invoke ("ShowAd", 0.5f);
						Invoke ("loadGamaplay", 2);
				} else {
						BuyButtonClicked ();
				}
	}

	void ShowAd ()
	{
		// Needs a GoogleMobileAdsDemoScript to be present in the scene.
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}

	public void loadGamaplay ()
	{
		// "CurrentLevel" is the scene number 1–5 written by level selection, not the 1–15 progress
		// number.
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("CurrentLevel"));
	}

	/// <summary>
	/// Credits 500 coins and saves them before the video is shown.
	/// </summary>
	public void VideoButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		int x = PlayerPrefs.GetInt ("UserCash");
		x += 500;
		PlayerPrefs.SetInt ("UserCash", x);
		cashText.text = x + string.Empty;
		Advertisement.Show ();
	}
}
