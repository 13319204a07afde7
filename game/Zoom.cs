/*
 * While its camera is enabled, pushes the static FieldOfView to the main camera and FakeCamera.
 */
using UnityEngine;

public class Zoom : MonoBehaviour {

public static float FieldOfView = 60;

public virtual void Update()
{
if(transform.GetComponent<Camera>().enabled == true)
{
Camera.main.fieldOfView = FieldOfView;

GameObject.Find("FakeCamera").GetComponent<Camera>().fieldOfView = FieldOfView;
}
}

}
