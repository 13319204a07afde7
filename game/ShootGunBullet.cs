/*
 * Fires an instant ray shot. When Gun sets ShootNow, Update spawns a tracer and raycasts along
 * this object's forward, then spawns a particle prefab from HitParticles that matches the hit
 * object's tag and parents it to that object. Target tags receive ApplyDamage with the static
 * Damage and raise Hitted.ShowNow for the hit marker. Metal and TrainJoint hits, and the last
 * Player target, pass a pivot transform to LastBulletEffect.
 */
using UnityEngine;

[System.Serializable]
public class HitParticles	{
	public GameObject Wood;
	public GameObject Metal;
	public GameObject Water;
	public GameObject Dirt;
	public GameObject Rock;
	public GameObject Blood;
	public GameObject Ray;
	public HitParticles() {
	}
}
[System.Serializable]
public class ShootGunBullet : MonoBehaviour	{
	public static bool ShootNow = false;
	public static float Damage = 0;
	/// <summary>
	/// Holds the result of the most recent Physics.Raycast.
	/// </summary>
	public RaycastHit hit;
	public float RayForce;
	public HitParticles Particles;
	public ShootGunBullet() {
		RayForce = 10000;
		Particles = new HitParticles();
	}
	static ShootGunBullet() {
	}
	public virtual void Update () {
		if(ShootNow) {
			FireTracer ();
			if(Physics.Raycast(transform.position, transform.forward, out hit)) {
				Quaternion normal;
				// Turns the prefab's forward axis to lie along the surface normal.
				normal = Quaternion.FromToRotation(Vector3.forward, hit.normal);
				// This is a separate if, so an untagged hit also runs the tag chain below, where
				// no branch matches it.
				if(hit.collider.gameObject.tag == "Untagged") {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Rock, hit.point, normal);
					// Parenting keeps the effect attached if the hit object moves.
					PW.transform.parent = hit.collider.gameObject.transform;	
				}
				if(hit.collider.gameObject.tag == "Concrete") {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Rock, hit.point, normal);
					PW.transform.parent = hit.collider.gameObject.transform;	
				}
				else if(hit.collider.gameObject.tag == "Metal") {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Metal, hit.point, normal);
					PW.transform.parent = hit.collider.gameObject.transform;
					FindObjectOfType<LastBulletEffect>().FireLastBullet(hit.transform.FindChild("Pivot"));
				}
				else if(hit.collider.gameObject.tag == "TrainJoint") {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Metal, hit.point, normal);
					PW.transform.parent = hit.collider.gameObject.transform;
					FindObjectOfType<LastBulletEffect>().FireLastBulletAtJoint(hit.transform.FindChild("Pivot"));
				}
				else if(hit.collider.gameObject.tag == "Water") {
					GameObject PW;
					// Water splashes ignore the surface normal and are spawned with no rotation.
					PW = (GameObject)Instantiate(Particles.Water, hit.point, Quaternion.identity);
					PW.transform.parent = hit.collider.gameObject.transform;	
				}
				else if(hit.collider.gameObject.tag == "Dirt") {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Dirt, hit.point, normal);
					PW.transform.parent = hit.collider.gameObject.transform;	
				}
				else if(hit.collider.gameObject.tag == "Wood") {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Wood, hit.point, normal);
					PW.transform.parent = hit.collider.gameObject.transform;	
				}
				else if(hit.collider.gameObject.tag == "Player") {
					int Kill;
					// PlayerPrefs.GetInt returns 0 for a missing key. Example: with 4 of 5 targets
					// killed, this hit is on the last target, so it takes no damage here and
					// LastBulletEffect gets its GaurdPivot instead.
					Kill = PlayerPrefs.GetInt("TargetKilled");
					int Total;
					Total = PlayerPrefs.GetInt ("TotalTargets");
					if(Kill + 1 != Total) {
						// SendMessage calls ApplyDamage on the hit object's components.
						hit.collider.gameObject.SendMessage("ApplyDamage", Damage);
					}
					else{
						FindObjectOfType<LastBulletEffect>().FireLastBullet(hit.transform.FindChild("GaurdPivot"));
					}
					Hitted.ShowNow = true;
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Blood, hit.point, normal);
					PW.transform.parent = hit.collider.gameObject.transform;	
				}
				else if(hit.collider.gameObject.tag == "TargetWood") {
					hit.collider.gameObject.SendMessage("ApplyDamage", Damage);
					Hitted.ShowNow = true;
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Wood, hit.point, normal);
					PW.transform.parent = hit.collider.gameObject.transform;	
				}
				else if(hit.collider.gameObject.tag == "TargetMetal") {
					hit.collider.gameObject.SendMessage("ApplyDamage", Damage);
					Hitted.ShowNow = true;
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Metal, hit.point, normal);
					PW.transform.parent = hit.collider.gameObject.transform;	
				}
			}
			// ShootNow is cleared even on a miss, so each raised flag gives exactly one shot.
			ShootNow = false;
		}
		
	}
    
	public virtual void FireTracer() {
		GameObject Ramx;
		// The tracer starts at the object named FlashHere but flies along this object's forward,
		// pushed by RayForce.
		Ramx = (GameObject)Instantiate(Particles.Ray, GameObject.Find("FlashHere").transform.position, transform.rotation);
		Ramx.GetComponent<Rigidbody>().AddForce(transform.forward * RayForce);
	}
	public virtual void Main() {
	}
}
