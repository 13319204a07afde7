/*
 * Destroys its object 3.5 seconds after it starts; its trigger handler takes no action.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LightDestroyBullet : MonoBehaviour	{
	public LightDestroyBullet() {
	}
	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(3.5f);
		Destroy(gameObject);
	}		
	public virtual void OnTriggerEnter(Collider col) {
		if (col) {
		}
	}
	public virtual void Main() {
	}
}
