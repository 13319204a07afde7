/*
 * Gives its object a random starting orientation, spins it every frame and destroys it after two
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DiffirentRotateStartToBullet : MonoBehaviour	{
	public DiffirentRotateStartToBullet() {
	}
	public virtual IEnumerator Start() {
		int X;
		int Y;
		int Z;
		// The integer Random.Range excludes its maximum, so each angle is 0 to 360 degrees.
		X = Random.Range(0, 361);
		Y = Random.Range(0, 361);
		Z = Random.Range(0, 361);
		transform.eulerAngles = new Vector3(X, Y, Z);
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
	public virtual void Update () {
		// Only the y turn is scaled by deltaTime; x and z turn a fixed 45 degrees per frame.
		transform.Rotate(45, (70 * Time.deltaTime), 45);
	}
	public virtual void Main() {
	}
}
