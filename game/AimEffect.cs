/*
 * An empty component whose constructor and Main method do nothing.
 */
using UnityEngine;

[System.Serializable]
public class AimEffect : MonoBehaviour	{
	public AimEffect() {
	}
	public virtual void Main() {
	}
}
