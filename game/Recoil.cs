/*
 * Applies weapon kick as an x rotation of Pos. Each shot raises KickNow, Kick lowers Pos by Damage
 * after 0.1 s, and each fixed step raises Pos back toward zero, with positive values clamped to
 * zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Recoil : MonoBehaviour	{
	public static bool KickNow = false;
	public static float Damage = 0;
	public float Pos;
	public float Speed;
	public Recoil() {
		Speed = 5;
	}
	static Recoil() {
	}
	public virtual void FixedUpdate () {
		{
			Vector3 angles = transform.eulerAngles;
			angles.x = Pos;
			transform.eulerAngles = angles;
		}
		if(KickNow) 
		{
		  // Each shot resets recovery to the slow speed; RecoverFaster raises it to 50 after 0.2 s.
		  Speed = 5;
		  StartCoroutine(Kick());
		  CancelInvoke();
		  KickNow = false;  
		}
		
		if(!(Pos <= 0))
		{
			Pos = 0;
		}
		if(!KickNow)
		{
            if(!(Pos >= 0))
    		{
    			// Example: Damage 2, Speed 5 and a 0.02 s step raise Pos by 0.2 degrees per step,
    			// until RecoverFaster, scheduled here, lifts Speed to 50.
    			Pos += (Time.deltaTime * Damage) * Speed;   
                Invoke("RecoverFaster",0.2f);
    		}
        }
	}
    public virtual void RecoverFaster() {
        Speed = 50;
    }
	public virtual IEnumerator Kick() {
		  yield return new WaitForSeconds(0.1f);
		Pos -= Damage;
	}
	public virtual void Main() {
	}
}
