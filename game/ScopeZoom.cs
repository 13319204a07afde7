using UnityEngine;

[System.Serializable]
public class ScopeZoom : MonoBehaviour	{
	public static float  Zoomx;
	public float Show;
	public ScopeZoom() {
	}
	public virtual void Update () {
		// Copies the shared zoom value into this camera's field of view each frame.
		Show = Zoomx;
		gameObject.GetComponent<Camera>().fieldOfView = Show;
	}
	public virtual void Main() {
	}
}
