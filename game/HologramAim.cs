/*
 * An empty component whose constructor and Main method do nothing.
 */
using UnityEngine;

[System.Serializable]
public class HologramAim : MonoBehaviour	{
	public HologramAim() {
	}
	public virtual void Main() {
	}
}
