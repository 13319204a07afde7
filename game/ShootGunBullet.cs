using UnityEngine;

[System.Serializable]
public class Objb	{
	public GameObject Wood;
	public GameObject Metal;
	public GameObject Water;
	public GameObject Dirt;
	public GameObject Rock;
	public GameObject Blood;
	public GameObject Ray;
	public Objb() {
	}
}
[System.Serializable]
public class ShootGunBullet : MonoBehaviour	{
	public static bool Doo = false;
	public static float Damage = 0;
	public RaycastHit hit;
	public float RayForce;
	public Objb Particles;
	public ShootGunBullet() {
		RayForce = 10000;
		Particles = new Objb();
	}
	static ShootGunBullet() {
	}
	public virtual void Update () {
		// Each shot is handled once: tracer, raycast from this transform, then the flag clears.
		if(Doo==(true)) {
			Ram ();
			Vector3 forward;
			forward = transform.TransformDirection(Vector3.forward);
			if(Physics.Raycast(transform.position, transform.forward, out hit)) {
				Quaternion normal;
				normal = Quaternion.FromToRotation(Vector3.forward, hit.normal);
				// Untagged and Concrete surfaces both use the rock effect.
				if((((Collider)hit.collider)).gameObject.tag == "Untagged"==(true)) {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Rock, hit.point, normal);
					// Effects are parented to the hit object so they move with it.
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;	
				}
				if((((Collider)hit.collider)).gameObject.tag == "Concrete"==(true)) {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Rock, hit.point, normal);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;	
				}
				else if((((Collider)hit.collider)).gameObject.tag == "Metal"==(true)) {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Metal, hit.point, normal);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;
					((LastBulletEffect)FindObjectOfType(typeof(LastBulletEffect))).FireLastBullet(hit.transform.FindChild("Pivot"));
				}
				else if((((Collider)hit.collider)).gameObject.tag == "TrainJoint"==(true)) {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Metal, hit.point, normal);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;
					((LastBulletEffect)FindObjectOfType(typeof(LastBulletEffect))).FireLastBulletAtJoint(hit.transform.FindChild("Pivot"));
				}
				else if((((Collider)hit.collider)).gameObject.tag == "Water"==(true)) {
					GameObject PW;
					// Water splashes keep world orientation instead of facing the surface normal.
					PW = (GameObject)Instantiate(Particles.Water, hit.point, Quaternion.identity);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;	
				}
				else if((((Collider)hit.collider)).gameObject.tag == "Dirt"==(true)) {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Dirt, hit.point, normal);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;	
				}
				else if((((Collider)hit.collider)).gameObject.tag == "Wood"==(true)) {
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Wood, hit.point, normal);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;	
				}
				else if((((Collider)hit.collider)).gameObject.tag == "Player"==(true)) {
					int Kill;
					Kill = PlayerPrefs.GetInt("TargetKilled");
					int Total;
					Total = PlayerPrefs.GetInt ("TotalTargets");
					// When this hit would complete the target count, e.g. 4 killed of 5, the
					// final-shot effect plays instead of damage.
					if((Kill + 1 != Total==(true))) {
						((Collider)hit.collider).gameObject.SendMessage("ApplyDamage", Damage);
					}
					else{
						((LastBulletEffect)FindObjectOfType(typeof(LastBulletEffect))).FireLastBullet(hit.transform.FindChild("GaurdPivot"));
					}
					// Player and target hits show the hit marker.
					Hitted.Doo = true;
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Blood, hit.point, normal);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;	
				}
				else if((((Collider)hit.collider)).gameObject.tag == "TargetWood"==(true)) {
					((Collider)hit.collider).gameObject.SendMessage("ApplyDamage", Damage);
					Hitted.Doo = true;
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Wood, hit.point, normal);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;	
				}
				else if((((Collider)hit.collider)).gameObject.tag == "TargetMetal"==(true)) {
					((Collider)hit.collider).gameObject.SendMessage("ApplyDamage", Damage);
					Hitted.Doo = true;
					GameObject PW;
					PW = (GameObject)Instantiate(Particles.Metal, hit.point, normal);
					PW.transform.parent = ((Collider)hit.collider).gameObject.transform;	
				}
			}
			Doo = false;
		}
		
	}
    
	public virtual void Ram() {
		GameObject Ramx;
		// Tracer starts at the object named FlashHere and is pushed forward with RayForce.
		Ramx = (GameObject)Instantiate(Particles.Ray, GameObject.Find("FlashHere").transform.position, transform.rotation);
		Ramx.GetComponent<Rigidbody>().AddForce(transform.forward * RayForce);
	}
	public virtual void Main() {
	}
}
