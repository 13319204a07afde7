/*
 * Runs a player gun: ShootOptions and GunObjects hold its settings and scene objects, Update
 * drives aim, zoom, sway and input every frame, and the Shoot, Reload and Reload2 coroutines carry
 * out the actions. CanFire, CanReload and CanChangeGun act as a shared lock, since each action
 * coroutine clears them at its start and sets them again after its wait, so actions cannot overlap
 * and GunChanger only switches an idle gun. Effects elsewhere are started through static fields
 * such as ShootGunBullet.ShootNow, Recoil.KickNow and BulletSpawner.SpawnNow.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GunObjects	{
	public GameObject TextObj;
	public GameObject FireObj;
	public GameObject ReloadObj;
	public GameObject Fps;
	public GameObject Silincer;
	public GunObjects  () {
	}
}
[System.Serializable]
public class ShootOptions	{
	/// <summary>
	/// Ammo counts rounds in the magazine, LeftAmmo counts the reserve, and ClipAmmo is the
	/// magazine size that a reload fills up to.
	/// </summary>
	public int Ammo;
	public int LeftAmmo;
	public int ClipAmmo;
	public bool OneFire;
	public string SpecialFireName;
	public string SpecialReloadName;
	public int Zoom;
	public float Damage;
	public float Recoil;
	public float AimSensitivity;
	public bool Silinced;
	public RandomShootMode RandomShoot;
	[System.Serializable]
	public enum RandomShootMode
	{
		/// <summary>
		/// Update maps X0 to RandomShoot.Mode -1 and maps X1 to X3 to 0 to 2; EquitmentSelect also
		/// saves and restores these enum values.
		/// </summary>
		X0 = 123, //123
		X1 = 0, //0
		X2 = 1, //1
		X3 = 2, //2
	}
	public Timings TimeOptions;
	[System.Serializable]
	public class Timings	{
		public float ReloadTime;
		public float FireTime;
		public float TakesTime;
		/// <summary>
		/// Delay between a shot and SpawnBullet; Update lowers it to FireTime whenever it is
		/// larger.
		/// </summary>
		public float FireBulletTime;
		public Timings() {
			ReloadTime = 1;
			FireTime = 0.5f;
			TakesTime = 0.5f;
		}
	}
	[System.Serializable]
	public class SoundClips	{
		public AudioClip ReloadSound;
		public AudioClip FireSound;
		public AudioClip FireSilincerSound;
		public SoundClips() {
		}
	}
	public SoundClips Sounds;
	public Aim AimOption;
	[System.Serializable]
	public class Aim	{
		/// <summary>
		/// Update overwrites NormalPoz every frame from the crouch state, so only AimPoz keeps its
		/// inspector value.
		/// </summary>
		public Vector3 NormalPoz;
		public Vector3 AimPoz;
		public float Speed;
		public Aim() {
			Speed = 3;
		}
	}
	public ShootOptions() {
		SpecialFireName = "Fire";
		SpecialReloadName = "Reload";
		AimSensitivity = 2;
		RandomShoot = ShootOptions.RandomShootMode.X1;
		TimeOptions = new ShootOptions.Timings();
		Sounds = new ShootOptions.SoundClips();
		AimOption = new ShootOptions.Aim();
	}
}
[System.Serializable]
public class Gun : MonoBehaviour	{
	public bool FireNow;
	public bool CanChangeGun;
	public GunObjects Objects;
	public ShootOptions GunOptions;
	public bool CanFire;
	public bool CanReload;
	public Gun() {
		Objects = new GunObjects();
		GunOptions = new ShootOptions();
	}
	/// <summary>
	/// The three lock flags start false, so the gun cannot act until TakesTime has passed after it
	/// first starts.
	/// </summary>
	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(GunOptions.TimeOptions.TakesTime);
		CanFire = true;
		CanReload = true;
		CanChangeGun = true;
	}
	public virtual void Update () {
		if(Objects.TextObj == null) {
			Objects.TextObj = GameObject.FindGameObjectWithTag("PlayerText");
		}
		if(GunOptions.Silinced) {
			Objects.Silincer.active = true;
		} else {
			Objects.Silincer.active = false;   
		}
		if(FireNow) {
			// FireNow fires one shot on request, without checking CanFire or Ammo.
			StartCoroutine(Shoot());
			FireNow = false;
		}
		AimSpeed.Speed = GunOptions.AimSensitivity;
		// Example: FireTime 0.5 and FireBulletTime 0.8 leave 0.5, so the bullet spawns no later
		// than the end of the shot's cooldown.
		if(!(GunOptions.TimeOptions.FireBulletTime <= GunOptions.TimeOptions.FireTime)) {
			GunOptions.TimeOptions.FireBulletTime = GunOptions.TimeOptions.FireTime;	
		}
		if(Crouch.crouching) {
			GunOptions.AimOption.NormalPoz = new Vector3(0, -0.01f, 0);
		} else {
			GunOptions.AimOption.NormalPoz = new Vector3(0, 0, 0);
		}
		if(Objects.TextObj != null) {
			Objects.TextObj.GetComponent<UnityEngine.UI.Text>().text = GunOptions.Ammo + "||" + GunOptions.LeftAmmo;
		}
		// While grounded, running takes priority over zoom and returns the gun to the hip pose at
		// 60 degrees. Otherwise zooming moves it to AimPoz and the gun's Zoom. Each Lerp closes
		// deltaTime times Speed of the remaining gap, so Speed 3 at 50 frames per second closes 6
		// percent per frame.
		if(Objects.Fps.GetComponent<CharacterMotor>().grounded) {
			if(CharacterMotor.isRun) {
				Zoom.FieldOfView = (Mathf.Lerp(Zoom.FieldOfView, 60.0F, (Time.deltaTime * GunOptions.AimOption.Speed)));
				// Restores the gun's own sway mode, which aiming had set to -1.
				if(GunOptions.RandomShoot==ShootOptions.RandomShootMode.X1) {
				RandomShoot.Mode = 0;
			}
				else if(GunOptions.RandomShoot==ShootOptions.RandomShootMode.X2) {
					RandomShoot.Mode = 1;
						}
				else if(GunOptions.RandomShoot==ShootOptions.RandomShootMode.X3) {
					RandomShoot.Mode = 2;
						}
				else if(GunOptions.RandomShoot==ShootOptions.RandomShootMode.X0) {
					RandomShoot.Mode = -1;
				}
				CharacterMotor.isAim = false;
				transform.localPosition = (Vector3.Lerp(transform.localPosition, GunOptions.AimOption.NormalPoz, (GunOptions.AimOption.Speed * Time.deltaTime)));  
			}
			else if(FindObjectOfType<FiringAndZooming>().isZooming) {
				CharacterMotor.isAim = true;				
				Zoom.FieldOfView = (Mathf.Lerp(Zoom.FieldOfView, GunOptions.Zoom, (Time.deltaTime * GunOptions.AimOption.Speed)));            
				// Mode -1 plays the Idle clip in RandomShoot, so aiming stops the sway.
				RandomShoot.Mode = -1;
				transform.localPosition = (Vector3.Lerp(transform.localPosition, GunOptions.AimOption.AimPoz, (GunOptions.AimOption.Speed * Time.deltaTime)));  
			}
			// When not zooming, this also resets the field of view, sway mode and position,
			// whether or not the player is running.
			if(!FindObjectOfType<FiringAndZooming>().isZooming) {
				Zoom.FieldOfView = (Mathf.Lerp(Zoom.FieldOfView, 60.0F, (Time.deltaTime * GunOptions.AimOption.Speed)));
					
					if(GunOptions.RandomShoot==ShootOptions.RandomShootMode.X1) {
							RandomShoot.Mode = 0;
						}
					else if(GunOptions.RandomShoot==ShootOptions.RandomShootMode.X2) {
							RandomShoot.Mode = 1;
						}
					else if(GunOptions.RandomShoot==ShootOptions.RandomShootMode.X3) {
							RandomShoot.Mode = 2;
						}
					else if(GunOptions.RandomShoot==ShootOptions.RandomShootMode.X0) {
							RandomShoot.Mode = -1;
					}
					CharacterMotor.isAim = false;
					transform.localPosition = (Vector3.Lerp(transform.localPosition, GunOptions.AimOption.NormalPoz, (GunOptions.AimOption.Speed * Time.deltaTime)));  
			}
		}
		if(Objects.Fps.GetComponent<CharacterMotor>().grounded) {
			if(!Run.Running) {
				// An automatic gun starts Shoot while firing is held, at the rate CanFire sets (cleared
				// for FireTime); a single-fire gun takes up the press, so each shot needs a new one.
				if(CanFire && (GunOptions.Ammo>0)) {
					if(GunOptions.OneFire) {
						if(FindObjectOfType<FiringAndZooming>().isFiring) {
							StartCoroutine(Shoot());     
							FindObjectOfType<FiringAndZooming>().isFiring = false;
						}
					}
					else if(FindObjectOfType<FiringAndZooming>().isFiring) {					
						StartCoroutine(Shoot());     
					}
				}
			}
		}
		// An empty magazine with reserve left reloads by itself through Reload2. CanReload keeps a
		// new reload from starting each frame while one runs.
		if(((GunOptions.Ammo==0) && ((GunOptions.LeftAmmo>0) && CanReload))) {
			StartCoroutine(Reload2());
		}
		if(Input.GetKeyDown("r")) {
			// A manual reload needs reserve ammo and a magazine that is not full.
			if(CanReload && ((GunOptions.LeftAmmo>0) && (GunOptions.Ammo != GunOptions.ClipAmmo))) {
				StartCoroutine(Reload());
			}
		}
	}
	/// <summary>
	/// The lock flags are cleared first, so Update neither fires nor reloads again until FireTime
	/// has passed.
	/// </summary>
	public virtual IEnumerator Shoot() {
		CanChangeGun = false;
		CanReload = false;
		CanFire = false;
		// ShootGunBullet and Recoil pick up these flags and clear them in their own updates.
		ShootGunBullet.ShootNow = true;
		Recoil.KickNow = true;
		if(!GunOptions.Silinced) {
			MuzzleFlashRot.Fire = true;
			GetComponent<AudioSource>().PlayOneShot(GunOptions.Sounds.FireSound, 0.7f);
		} else {
			GetComponent<AudioSource>().PlayOneShot(GunOptions.Sounds.FireSilincerSound, 0.7f);
		}
		Recoil.Damage = GunOptions.Recoil;
		float ShotDamage;
		// A silenced shot deals half damage: Damage 40 gives 20.
		if(GunOptions.Silinced) {
			ShotDamage = GunOptions.Damage / 2;
		} else {
			ShotDamage = GunOptions.Damage;
		}
		ShootGunBullet.Damage = ShotDamage;
		// SpawnBullet is called by name, so renaming it breaks this Invoke.
		Invoke("SpawnBullet", GunOptions.TimeOptions.FireBulletTime);
		Objects.FireObj.GetComponent<Animation>().Rewind(GunOptions.SpecialFireName);
		Objects.FireObj.GetComponent<Animation>().Play(GunOptions.SpecialFireName);				
		GetComponent<Animation>().Rewind("Fire");
		GetComponent<Animation>().Play("Fire"); 
		GunOptions.Ammo = GunOptions.Ammo - 1;	
		yield return new WaitForSeconds(GunOptions.TimeOptions.FireTime);
		CanFire = true;
		CanReload = true;	
		CanChangeGun = true;
	}
	public virtual void SpawnBullet() {
		BulletSpawner.SpawnNow = true;
	}
	public virtual IEnumerator Reload() {
		CanFire = false;
		CanReload = false;
		CanChangeGun = false;
		GetComponent<AudioSource>().PlayOneShot(GunOptions.Sounds.ReloadSound, 0.7f);
		GetComponent<Animation>().Play("Reload");
		Objects.ReloadObj.GetComponent<Animation>().Play(GunOptions.SpecialReloadName);
		yield return new WaitForSeconds(GunOptions.TimeOptions.ReloadTime);
		// Example: ClipAmmo 30 and Ammo 12 give Need 18. With LeftAmmo 50, Rest is 32 and the
		// magazine fills to 30. With LeftAmmo 10, Rest is -8 and the whole reserve goes in,
		// leaving Ammo 22 and LeftAmmo 0.
		int Need = GunOptions.ClipAmmo - GunOptions.Ammo;
		int Rest = GunOptions.LeftAmmo - Need;
		if(Rest >= 0) {
			GunOptions.LeftAmmo = GunOptions.LeftAmmo - Need;
			GunOptions.Ammo = GunOptions.Ammo + Need;
		}
		else{
			GunOptions.Ammo = GunOptions.Ammo + GunOptions.LeftAmmo;
			GunOptions.LeftAmmo = GunOptions.LeftAmmo - GunOptions.LeftAmmo;
		}
		CanFire = true;
		CanChangeGun = true;
		CanReload = true;
	}
	/// <summary>
	/// Uses the same refill as Reload for the automatic reload, but without the ReloadObj
	/// animation.
	/// </summary>
	public virtual IEnumerator Reload2() {
		CanReload = false;
		CanFire = false;
		CanChangeGun = false;
		GetComponent<AudioSource>().PlayOneShot(GunOptions.Sounds.ReloadSound, 0.7f);
		GetComponent<Animation>().Play("Reload");
		yield return new WaitForSeconds(GunOptions.TimeOptions.ReloadTime);
		int Need = GunOptions.ClipAmmo - GunOptions.Ammo;
		int Rest = GunOptions.LeftAmmo - Need;
		if(Rest >= 0) {
			GunOptions.LeftAmmo = GunOptions.LeftAmmo - Need;
			GunOptions.Ammo = GunOptions.Ammo + Need;
		}
		else{
			GunOptions.Ammo = GunOptions.Ammo + GunOptions.LeftAmmo;
			GunOptions.LeftAmmo = GunOptions.LeftAmmo - GunOptions.LeftAmmo;
		}
		CanFire = true;
		CanChangeGun = true;
		CanReload = true;		
	}
	public virtual void Main() {
	}
}
