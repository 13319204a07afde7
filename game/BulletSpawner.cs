using UnityEngine;

[System.Serializable]
public class BulletSpawner : MonoBehaviour	{
	/// <summary>
	/// Set by Gun.SpawnBullet; the first spawner to see it consumes it.
	/// </summary>
	public static bool SpawnNow = false;
	public float force;
	public GameObject Bullet;
	public BulletSpawner() {
		force = 300;
	}
	static BulletSpawner() {
	}
	public virtual void Update () {
		// Spawns one physics bullet pushed forward with force, then clears the shared flag.
		if(SpawnNow) {
			GameObject NewBullet = (GameObject)Instantiate(Bullet, transform.position, transform.rotation);
			NewBullet.GetComponent<Rigidbody>().AddForce(transform.forward * force);
			
			SpawnNow = false;
		}
	}
	public virtual void Main() {
	}
}
