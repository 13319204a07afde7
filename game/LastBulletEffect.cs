using UnityEngine;

public class LastBulletEffect : MonoBehaviour {

public GameObject Bullet;
public Transform Target;
public GameObject MuzzleFlash;

public bool isBulletReadyToFire;

public GameObject MainCamera;
public GameObject FakeCamera;
public GameObject BulletCamera;

public float bulletSpeed;

public virtual void Start()
{
// This is looked up by name, replacing any inspector value; the scene needs an object named
// FakeCamera.
FakeCamera = GameObject.Find("FakeCamera");
bulletSpeed = 10;
isBulletReadyToFire = false;
}

/// <summary>
/// Shows the flying bullet through BulletCamera and stops the guards' fire; BulletHitGaurdScript
/// takes over when the bullet reaches the target.
/// </summary>
public virtual void FireLastBullet(Transform target)
{
Target = target;
MuzzleFlash.SetActive(true);
Bullet.SetActive(true);
MainCamera.GetComponent<Camera>().enabled = false;
FakeCamera.GetComponent<Camera>().enabled = false;
BulletCamera.GetComponent<Camera>().enabled = true;
FindObjectOfType<GameplayScript>().StopEnemyFiringAtLastBullet();
isBulletReadyToFire = true;
}

public virtual void FireLastBulletAtJoint(Transform target)
{
FireLastBullet(target);
}

public virtual void Update()
{
// Moves bulletSpeed units a second of scaled time toward the target.
if(isBulletReadyToFire)
Bullet.transform.position = Vector3.MoveTowards(Bullet.transform.position, Target.position, bulletSpeed * Time.deltaTime);
}

}
