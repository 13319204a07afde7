/*
 * Each frame, plays a sway animation chosen by the static Mode, which Gun sets: -1 plays Idle, 0
 * to 2 play Ran, Ran1 and Ran2, and any other value plays nothing.
 */
using UnityEngine;

[System.Serializable]
public class RandomShoot : MonoBehaviour	{
	public static int Mode = 0;
	public RandomShoot() {
	}
	static RandomShoot() {
	}
	public virtual void Update () {
		if(Mode==-1) {
			GetComponent<Animation>().Play("Idle");
		}
		else if(Mode==0) {
			GetComponent<Animation>().Play("Ran");
		}
		else if(Mode==1) {
			GetComponent<Animation>().Play("Ran1");
		}
		else if(Mode==2) {
			GetComponent<Animation>().Play("Ran2");
		}
	}
	public virtual void Main() {
	}
}
