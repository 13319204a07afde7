/*
 * Free-flying camera: the mouse axes accumulate into yaw and pitch, and the vertical and
 * horizontal input axes move the object along its own forward and right vectors.
 */
using UnityEngine;

[System.Serializable]
public class FlyThrough : MonoBehaviour	{
	public float lookSpeed;
	public float moveSpeed;
	public float rotationX;
	public float rotationY;
	public FlyThrough() {
		lookSpeed = 15f;
		moveSpeed = 15f;
	}
	public virtual void Update () {
		rotationX += Input.GetAxis("Mouse X") * lookSpeed;
		rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
		// Pitch is kept within plus or minus 90 degrees so the view cannot flip over.
		rotationY = Mathf.Clamp(rotationY, -90, 90);
		transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
		// Yaw is applied about world up first, then pitch about the turned local axis, so pitch
		// never tilts the yaw axis.
		transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
		// Movement is not scaled by deltaTime, so moveSpeed 15 at full input moves 15 units per
		// frame.
		transform.position += transform.forward * moveSpeed * Input.GetAxis("Vertical");
		transform.position += transform.right * moveSpeed * Input.GetAxis("Horizontal");
	}
	public virtual void Main() {
	}
}
