/*
 * Shows a hit marker by scaling this object to Sam. ShootGunBullet sets ShowNow, ShowMarker shows
 * the marker after 0.1 s, and shrinking may begin 0.6 s later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Hitted : MonoBehaviour	{
	public static bool ShowNow = false;
	public float  Sam;
	public bool St;
	private bool Can;
	public Hitted() {	
	}
	static Hitted() {
	}
	public virtual void Update () {
		transform.localScale = new Vector3(Sam, Sam, Sam);
		if(Can && St) {
			// At 0.0002 per frame, the marker shrinks from its shown scale past zero in five
			// frames; it is then clamped to zero and shrinking stops.
			Sam -= 0.0002f;
		}
	   	if(!(Sam >= 0)) {
			Sam = 0;
			St = false;		
		}
		// A new hit cancels pending AllowShrink calls, so shrinking waits until the marker shows.
		if(ShowNow) {
			CancelInvoke();
			Can = false;
			StartCoroutine(ShowMarker());
			ShowNow = false;   
		} 
		else {
			// Each frame without a new hit schedules another AllowShrink call 0.7 s later.
			Invoke("AllowShrink", 0.7f);
		}
	}
	public virtual void AllowShrink() {
		Can = true;
	}
	public virtual void Start () {
		Sam = 0;
	}
	public virtual IEnumerator ShowMarker() {
		yield return new WaitForSeconds(0.1f);  
		Sam = 0.0008558895f;   
		yield return new WaitForSeconds(0.6f);
		if(!(Sam <= 0)) {
					St = true;   
		}
	}
	public virtual void Main() {
	}
}
