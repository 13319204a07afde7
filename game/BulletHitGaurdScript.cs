/*
 * Handles the bullet's trigger hits by collider tag. A guard hit runs the kill and slow-motion
 * effect, a Metal hit sets off the oil drum, and a train joint hit detaches the last carriage.
 * After a joint hit, Update slows that carriage's spline movement each frame and, once it reaches
 * zero, shows level complete a single time.
 */
using UnityEngine;

public class BulletHitGaurdScript : MonoBehaviour {
	
	private GameObject LastdabaCamera;

	public GameObject BulletCamera;
	private bool isDabaDetached;
	private GameObject LastBogie;
	private bool isGameCompleted;

	// Use this for initialization
	void Start () {
		isDabaDetached = false;
		isGameCompleted = false;
		LastdabaCamera = GameObject.Find ("LastDabaCamera");
	}
	
	// Update is called once per frame
	void Update () {
		// The isDabaDetached check comes first, so LastBogie, which only HitTrainJoint sets, is
		// never read while it is null. Speed falls by 2 per second, so a speed of 6 stops in about
		// 3 seconds.
		if (isDabaDetached && LastBogie.GetComponent<SWS.splineMove> ().speed > 0) {
			LastBogie.GetComponent<SWS.splineMove> ().speed -= Time.deltaTime * 2;
		}

		if (isDabaDetached && LastBogie.GetComponent<SWS.splineMove> ().speed <= 0 && !isGameCompleted) {
			ShowGameCompleted ();
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Collider> ().tag.Equals ("Player")) {
			hitGaurd ();
		} else if (other.GetComponent<Collider> ().tag.Equals ("Metal")) {
			HitOilDrum ();
		} else if (other.GetComponent<Collider>().tag.Equals("TrainJoint")) {
			HitTrainJoint(other.transform.parent.gameObject);
		}
	}

	void hitGaurd(){
		transform.GetChild (0).gameObject.SetActive (false);

		FindObjectOfType<BulletEffects> ().SendMessage ("ShowBulletEffect");

		FindObjectOfType<BulletEffects> ().gameObject.SendMessage ("TargetKilled");

		// The bullet is deactivated only after the messages are sent, so it cannot trigger again.
		gameObject.SetActive (false);
	}

	void HitOilDrum(){
		FindObjectOfType<OilDrumScript> ().DoExplosion ();
	}

  

	void HitTrainJoint(GameObject LastDaba){
		BulletCamera.GetComponent <Camera>().enabled=false;
		LastdabaCamera.GetComponent<Camera> ().enabled = true;
		isDabaDetached = true;
		LastBogie = LastDaba;
		FindObjectOfType<TrainDetach> ().DoExplosion (LastDaba.transform.GetChild(0).GetChild(0));
		LastDaba.transform.GetChild (0).GetChild (1).GetComponent<MeshRenderer> ().enabled = false;
	}

	void ShowGameCompleted(){
		isGameCompleted = true;
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
		LastBogie.GetComponent<SWS.splineMove> ().Stop ();
	}

}
