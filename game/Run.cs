/*
 * Publishes the running state to CharacterMotor and plays run camera animations while W and Left
 * Shift are held on the ground. Did tracks the plain mode and Dom tracks the RunModeCam mode,
 * which a delayed StartRunLoop sets. Crouching stops either mode.
 */
using UnityEngine;

public class Run : MonoBehaviour {
public GameObject Fps;
public static bool Running;
public bool RunModeCam;
private bool Oneed;
private bool Did;
private bool Dom;
private bool Button;

public virtual void Update () {

// Running is set below, so the motor gets the previous frame's value.
CharacterMotor.isRun = Running;

if(Did)
Running = true;
else
if(Dom)
Running = true;

if(Did == false && Dom == false)
Running = false;


// Crouching clears both run flags and raises Button, so the end animation plays once below.
if(Crouch.crouching)
{
if(Did)
{
Button = true;
Did = false;
}

if(Dom)
{
Button = true;
Dom = false;
}
}

if(Button)
{
if(RunModeCam)
GetComponent<Animation>().Play("RunEnd");
else
GetComponent<Animation>().Play("RunOff");
Button = false;
}

if(!Crouch.crouching) {

if(!RunModeCam)
{
if(Fps.GetComponent<CharacterMotor>().grounded) {
if(Input.GetKey("w") && Input.GetKey(KeyCode.LeftShift))
{
GetComponent<Animation>().CrossFade("RunOn");
Did = true;
}
else
if(Did)
{
GetComponent<Animation>().CrossFade("RunOff");
Did = false;
}
}
else
if(Did)
{
GetComponent<Animation>().Stop();
GetComponent<Animation>().CrossFade("RunOff");
Did = false;
}
}
else
//Run Cam Effect
if(Fps.GetComponent<CharacterMotor>().grounded) {
if(Input.GetKey("w") && Input.GetKey(KeyCode.LeftShift))
{
if(!Dom)
{
GetComponent<Animation>().Play("RunStart");
// Until StartRunLoop sets Dom after 0.25 s, this repeats each frame, replaying RunStart and
// queuing more calls.
Invoke("StartRunLoop",0.25f);
}
}
else
if(Dom)
{
Dom = false;
GetComponent<Animation>().Play("RunEnd");
}

if(Dom)
GetComponent<Animation>().Play("Runing");

}
}

}

public virtual void StartRunLoop()
{
Dom = true;
}
}
