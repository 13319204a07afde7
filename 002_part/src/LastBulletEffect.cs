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

}
