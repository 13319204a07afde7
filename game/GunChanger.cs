/*
 * Switches between two guns picked from Guns by index. Start enables the first gun, and the q key
 * or GunChangeButtonClicked starts ChangeGun, which plays the take-out and take-in animations half
 * a second apart and then swaps CurrentGun and NextGun. Can blocks a second switch while one is
 * running.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GunChanger : MonoBehaviour	{
	public GameObject CurrentGun;
	public GameObject NextGun;
	public bool Can;
	public GameObject Anim;
	public GameObject[] Guns;
	public int FirtsGun;
	public int SecondaryGun;
	public GunChanger() {
		Can = true;
	}
	public virtual void Start () {
		Guns[FirtsGun].active = true;
		CurrentGun = Guns[FirtsGun];
		NextGun = Guns[SecondaryGun];		
	}
	public virtual void Update () {
		// These clamps only run after Start has already used both indices.
		if(FirtsGun>Guns.Length - 1) {
			FirtsGun = (Guns.Length - 1);
		}
		if(SecondaryGun>Guns.Length - 1) {
			SecondaryGun = (Guns.Length - 1);
		}		
		if(Can && Input.GetKeyDown("q") && CurrentGun.GetComponent<Gun>().CanChangeGun) {			
			StartCoroutine(ChangeGun());
		}		
	}
	public virtual IEnumerator ChangeGun() {
		Can = false;
		Anim.GetComponent<Animation>().Play("TakeIn");
		CurrentGun.GetComponent<Animation>().Play("TakeOut");
		CurrentGun.GetComponent<Gun>().CanFire = false;	
			
		yield return new WaitForSeconds(0.5f);
		// The incoming gun cannot fire until the second wait ends.
		NextGun.GetComponent<Gun>().CanFire = false;	
		Anim.GetComponent<Animation>().Play("TakeOut");
		
		CurrentGun.active = false;
		NextGun.active = true;
		NextGun.GetComponent<Animation>().Play("TakeIn");
		yield return new WaitForSeconds(0.5f);
	
		// After the swap, the next switch goes back to the previous gun.
		GameObject Save;
		Save = CurrentGun;
		CurrentGun = NextGun;
		NextGun = Save;		
		CurrentGun.GetComponent<Gun>().CanFire = true;
		Can = true;		
	}
	public virtual void GunChangeButtonClicked() {
		// Like the q key, waits for a running switch to finish.
		if(Can && CurrentGun.GetComponent<Gun>().CanChangeGun) {
			StartCoroutine(ChangeGun());
		}
	}
	public virtual void Main() {
	}
}
