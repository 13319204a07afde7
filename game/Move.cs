using UnityEngine;

public class Move : MonoBehaviour {
public GameObject Fps;
public bool Did;

public virtual void ResetTilt()
{
CancelInvoke();

if(transform.localEulerAngles != Vector3.zero)
transform.localEulerAngles = Vector3.zero;
}

public virtual void Update() {
// Once moving, any reset waiting to run is cancelled each frame.
if(Did)
CancelInvoke("ResetTilt");

// Invoke repeats every frame while tilted; ResetTilt cancels them all when it runs.
if(!Did)
if(transform.localEulerAngles != Vector3.zero)
Invoke("ResetTilt",0.6f);

if(Fps.GetComponent<CharacterMotor>().grounded) {
// Movement comes from joystick values stored in PlayerPrefs, not from Input.
if(PlayerPrefs.GetFloat("joystickXval") != 0 || PlayerPrefs.GetFloat("joystickYval") != 0)
{
GetComponent<Animation>().CrossFade("MoveOn");
Did = true;
}
}
}
}
