/*
 * Holds a gun's sight and laser choices. Start enables the sight at index AimSelect and saves the
 * sibling Gun's RandomShoot mode, and RestoreRandomShoot writes that mode back 0.1 s after it is
 * started.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EquitmentSelect : MonoBehaviour	{
	public GameObject[] Sights;
	public int AimSelect;
	public LaserMode Mode;
	public enum LaserMode
	{
		None, //0
		LazerRed, //1
		LazerGreen, //2
	}
	public GameObject Laser;
	public bool Silinced;
	private int SavedRandomShoot;
	private int Lock;
	public EquitmentSelect() {
		Mode = LaserMode.LazerRed;
		Lock = 0;
		LockNow = true;
		Change = false;
	}
	public virtual void Start () {
		// Stores the enum value plus one: X1 (0) becomes 1, X3 (2) becomes 3 and X0 (123) becomes
		// 124.
		SavedRandomShoot = ((int)GetComponent<Gun>().GunOptions.RandomShoot+1);
		// AimSelect must be a valid index into Sights.
		Sights[AimSelect].active = true;
	}
	public virtual IEnumerator RestoreRandomShoot() {
		yield return new WaitForSeconds(0.1f);
		// A stored 1 means X1 and leaves the mode unchanged; otherwise the value minus 1 is written,
		// e.g. 3 gives 2 (X3).
		if(SavedRandomShoot != 1) {
			GetComponent<Gun>().GunOptions.RandomShoot = (ShootOptions.RandomShootMode)(SavedRandomShoot - 1);
		}
	}
	private bool LockNow;
	private bool Change;
	public virtual void Main() {
	}
}
