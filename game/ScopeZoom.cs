/*
 * Copies the static FieldOfView into this Camera every frame, keeping a copy in Show on the
 * instance.
 */
using UnityEngine;

[System.Serializable]
public class ScopeZoom : MonoBehaviour	{
	public static float  FieldOfView;
	public float Show;
	public ScopeZoom() {
	}
	public virtual void Update () {
		Show = FieldOfView;
		gameObject.GetComponent<Camera>().fieldOfView = Show;
	}
	public virtual void Main() {
	}
}
