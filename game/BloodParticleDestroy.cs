/*
 * Plays one of three blood clips at random at this position when Just is set, then destroys its
 * object after Timx seconds (0.45 by default).
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BloodParticleDestroy : MonoBehaviour	{
	public AudioClip Blood1;
	public AudioClip Blood2;
	public AudioClip Blood3;
	public int Sayi;
	public float Timx;
	public bool Just;
	public BloodParticleDestroy() {
		Timx = 0.45f;
	}
	public virtual IEnumerator Start() {
		if (Just) {
			// The integer Random.Range excludes its upper bound, so Sayi is 1, 2 or 3.
			Sayi = Random.Range(1, 4);
			if (Sayi == 1) AudioSource.PlayClipAtPoint(Blood1, transform.position);
			if (Sayi == 2) AudioSource.PlayClipAtPoint(Blood2, transform.position);
			if (Sayi == 3) AudioSource.PlayClipAtPoint(Blood3, transform.position);
		}
		yield return new WaitForSeconds(Timx);
		Destroy(gameObject);
	}
	public virtual void Main() {
	}
}
