/*
 * Turns Left Control presses and releases into isFiring and Left Shift presses into isZooming.
 * Update never calls ZoomButtonUp, so a fire press or an outside caller clears zooming.
 */
using UnityEngine;

public partial class FiringAndZooming : MonoBehaviour {

public bool isFiring;
public bool isZooming;

public virtual void Start () 
{
isFiring = false;
}

public virtual void Update () {

if(Input.GetKeyDown(KeyCode.LeftControl))
FireButtonDown();
if(Input.GetKeyUp(KeyCode.LeftControl))
FireButtonUp();
if(Input.GetKeyDown(KeyCode.LeftShift))
ZoomButtonDown();

}

public virtual void FireButtonDown ()
{
isFiring = true;
// Starting to fire ends any zoom.
isZooming = false;
}

public virtual void FireButtonUp ()
{
isFiring = false;
}

public virtual void ZoomButtonDown ()
{
isZooming = true;
}

public virtual void ZoomButtonUp ()
{
isZooming = false;
}
}
