/*
 * Holds two static flags; Gun.Shoot sets Fire on each unsilenced shot.
 */
using UnityEngine;

[System.Serializable]
public class MuzzleFlashRot : MonoBehaviour	{
	public static bool Fire = false;
	public static bool FireS = false;
	
	public MuzzleFlashRot() {
	}
	static MuzzleFlashRot() {
	}	
	public virtual void Main() {
	}
}
