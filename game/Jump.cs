/*
 * Drives the jump and landing camera animations and sends the matching sound messages to
 * SoundEditor.
 */
using UnityEngine;

public class Jump : MonoBehaviour {
public GameObject Fps;
public AudioClip JumpSound;
public AudioClip FallSound;
public bool Did;
public GameObject SoundEditor;


public virtual void Update() {

if(Fps.GetComponent<CharacterMotor>().grounded) {
if(!CharacterMotor.isCrouch && Input.GetKeyDown(KeyCode.Space)) {
GetComponent<Animation>().CrossFade("JumpOn");
SoundEditor.SendMessage("PlayJumpSound");
}
// Did is set on every airborne frame, so this runs once on landing.
if (Did)
{
GetComponent<Animation>().CrossFade("JumpOff");
SoundEditor.SendMessage("Fall");
Did = false;
}
}
else
Did = true;
}
}
