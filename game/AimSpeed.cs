/*
 * Swaps mouse-look sensitivity while aiming: Start saves the SimpleSmoothMouseLook sensitivity,
 * and Update uses the static Speed, which Gun writes from AimSensitivity, on both axes while
 * CharacterMotor.isAim holds, and the saved value otherwise.
 */
using UnityEngine;

[System.Serializable]
public class AimSpeed : MonoBehaviour	{
	public static float Speed;
	public float SpeedS;
	Vector2 StartSensitivity;
	
	public AimSpeed() {
	}
	public virtual void Start () {
		StartSensitivity = GetComponent<SimpleSmoothMouseLook>().sensitivity;
	}
	public virtual void Update () {
		SpeedS = Speed;
		if(CharacterMotor.isAim) {
			GetComponent<SimpleSmoothMouseLook>().sensitivity = new Vector2(Speed, Speed);
		} else {
			GetComponent<SimpleSmoothMouseLook>().sensitivity = StartSensitivity;
		}		
	}
	public virtual void Main() {
	}
}
