/*
 * Plays footstep, jump and landing sounds that match the surface under the player. Update casts a
 * ray 5 units down and maps the hit object's tag to Ground. It picks the step interval from
 * CharacterMotor's run and crouch flags. While the player is grounded with a nonzero joystick
 * value stored in PlayerPrefs, Update schedules PlayStepSound after Speed seconds, and Can keeps
 * one call pending. PlayJumpSound and Fall are not called by Update and choose their clips from
 * the same Ground value.
 */
using UnityEngine;

public class SoundMove : MonoBehaviour {
public string Ground;
public bool isMove;
/// <summary>
/// These are seconds between steps, so running (0.3) steps faster than walking (0.5) or crouching
/// (0.8).
/// </summary>
public float CrouchSpeed = 0.8f;
public float NormalSpeed = 0.5f;
public float RunSpeed = 0.3f;

public float Speed;
public int Sayi;
public GameObject Fps;

/// <summary>
/// Concrete and Untagged both use RockSounds.
/// </summary>
public MetalSoundSet MetalSounds = new MetalSoundSet();
public DirtSoundSet DirtSounds = new DirtSoundSet();
public RockSoundSet RockSounds = new RockSoundSet();
public WoodSoundSet WoodSounds = new WoodSoundSet();
public WaterSoundSet WaterSounds = new WaterSoundSet();

public RaycastHit hit;
public bool Can = true;

public virtual void PlayJumpSound()
{
// Untagged is tested apart from the chain below. An unknown Ground leaves the old clip set, so
// that clip replays.
if(Ground == "Untagged")
GetComponent<AudioSource>().clip = RockSounds.JumpSound;

    if(Ground == "Metal")
    {
    GetComponent<AudioSource>().clip = MetalSounds.JumpSound;
    }
    else
    if(Ground == "Concrete")
    {
    GetComponent<AudioSource>().clip = RockSounds.JumpSound;
    }
    else
       if(Ground == "Dirt")
       {
       GetComponent<AudioSource>().clip = DirtSounds.JumpSound;
       }
       else
          if(Ground == "Wood")
          {
          GetComponent<AudioSource>().clip = WoodSounds.JumpSound;
          }
          else
             if(Ground == "Water")
             {
             GetComponent<AudioSource>().clip = WaterSounds.JumpSound;
             }

// The clip is set before Play, so the ground's jump sound plays.
GetComponent<AudioSource>().Play();
}

public virtual void Fall()
{
// PlayOneShot at volume scale 0.7 leaves the AudioSource clip unchanged, and an unknown Ground
// plays nothing.
if(Ground == "Untagged")
GetComponent<AudioSource>().PlayOneShot(RockSounds.FallSound,0.7f);

    if(Ground == "Metal")
    GetComponent<AudioSource>().PlayOneShot(MetalSounds.FallSound,0.7f);
    else
    if(Ground == "Concrete")
    GetComponent<AudioSource>().PlayOneShot(RockSounds.FallSound,0.7f);
    else
       if(Ground == "Dirt")
       GetComponent<AudioSource>().PlayOneShot(DirtSounds.FallSound,0.7f);
       else
          if(Ground == "Wood")
          GetComponent<AudioSource>().PlayOneShot(WoodSounds.FallSound,0.7f);
          else
             if(Ground == "Water")
             GetComponent<AudioSource>().PlayOneShot(WaterSounds.FallSound,0.7f);
}

public virtual void PlayStepSound()
{
  // Random.Range with int bounds excludes 5, so Sayi is 1 to 4 and some branch sets a clip.
  Sayi = Random.Range(1,5);
  
   if(Ground == "Untagged")
   {
      if(Sayi == 1) GetComponent<AudioSource>().clip = RockSounds.MoveSound1;
      else
      if(Sayi == 2) GetComponent<AudioSource>().clip = RockSounds.MoveSound2;
      else
      if(Sayi == 3) GetComponent<AudioSource>().clip = RockSounds.MoveSound3;
      else
      if(Sayi == 4) GetComponent<AudioSource>().clip = RockSounds.MoveSound4;
   }

   if(Ground == "Metal")
    {
      if(Sayi == 1) GetComponent<AudioSource>().clip = MetalSounds.MoveSound1;
      else
      if(Sayi == 2) GetComponent<AudioSource>().clip = MetalSounds.MoveSound2;
      else
      if(Sayi == 3) GetComponent<AudioSource>().clip = MetalSounds.MoveSound3;
      else
      if(Sayi == 4) GetComponent<AudioSource>().clip = MetalSounds.MoveSound4;
    }
    else
    if(Ground == "Concrete")
    {
    if(Sayi == 1) GetComponent<AudioSource>().clip = RockSounds.MoveSound1;
    else
    if(Sayi == 2) GetComponent<AudioSource>().clip = RockSounds.MoveSound2;
    else
    if(Sayi == 3) GetComponent<AudioSource>().clip = RockSounds.MoveSound3;
    else
    if(Sayi == 4) GetComponent<AudioSource>().clip = RockSounds.MoveSound4;
    }
    else
       if(Ground == "Dirt")
       {
       if(Sayi == 1) GetComponent<AudioSource>().clip = DirtSounds.MoveSound1;
       else
       if(Sayi == 2) GetComponent<AudioSource>().clip = DirtSounds.MoveSound2;
       else
       if(Sayi == 3) GetComponent<AudioSource>().clip = DirtSounds.MoveSound3;
       else
       if(Sayi == 4) GetComponent<AudioSource>().clip = DirtSounds.MoveSound4;
       }
       else
          if(Ground == "Wood")
          {
          if(Sayi == 1) GetComponent<AudioSource>().clip = WoodSounds.MoveSound1;
          else
          if(Sayi == 2) GetComponent<AudioSource>().clip = WoodSounds.MoveSound2;
          else
          if(Sayi == 3) GetComponent<AudioSource>().clip = WoodSounds.MoveSound3;
          else
          if(Sayi == 4) GetComponent<AudioSource>().clip = WoodSounds.MoveSound4;
          }
          else
             if(Ground == "Water")
             {
             if(Sayi == 1) GetComponent<AudioSource>().clip = WaterSounds.MoveSound1;
             else
             if(Sayi == 2) GetComponent<AudioSource>().clip = WaterSounds.MoveSound2;
             else
             if(Sayi == 3) GetComponent<AudioSource>().clip = WaterSounds.MoveSound3;
             else
             if(Sayi == 4) GetComponent<AudioSource>().clip = WaterSounds.MoveSound4;
             }
                    
// Can is reset here so that Update schedules the next step.
GetComponent<AudioSource>().Play();
Can = true;
                          
}

public virtual void Update () {
// Run wins over crouch. The new Speed applies only to the next scheduled step, not to the one
// already pending.
if(CharacterMotor.isRun == true)
Speed = RunSpeed;
else
if(CharacterMotor.isCrouch == true)
Speed = CrouchSpeed;
else
Speed = NormalSpeed;

// Tags are tested in order, and TargetMetal and TargetWood map onto Metal and Wood. A missed ray
// or an unlisted tag keeps the last Ground.
if (Physics.Raycast (transform.position, -Vector3.up, out hit, 5)) 
		{
        		if(hit.collider.gameObject.tag == "TargetMetal") Ground = "Metal";
			else
        		if((hit.collider).gameObject.tag == "TargetWood") Ground = "Wood";
			else
        		if((hit.collider).gameObject.tag == "Untagged") Ground = "Untagged";
			else
        		if((hit.collider).gameObject.tag == "Concrete") Ground = "Concrete";
			else
		      	if((hit.collider).gameObject.tag == "Metal") Ground = "Metal";
			else
		      	if((hit.collider).gameObject.tag == "Dirt") Ground = "Dirt";
			else
		      	if((hit.collider).gameObject.tag == "Wood") Ground = "Wood";
			else
		      	if((hit.collider).gameObject.tag == "Water") Ground = "Water";	
        	}

    // Movement comes from joystick values stored in PlayerPrefs, not from the motor's velocity.
    if(Fps.GetComponent<CharacterMotor>().grounded) {
    if(PlayerPrefs.GetFloat("joystickXval") != 0 || PlayerPrefs.GetFloat("joystickYval") != 0)
    isMove = true;
    else
    isMove = false;
    }
    else
    {
    // Leaving the ground cancels the pending step and every other Invoke on this component, then
    // resets Can so stepping restarts after landing.
    CancelInvoke();
    Can = true;
    isMove = false;
    }
    
    // Can allows only one pending PlayStepSound call at a time.
    if(isMove && Can)
    {
    // For example, when walking the first step sounds 0.5 s after movement starts and later steps
    // about every 0.5 s plus a frame.
    Invoke("PlayStepSound", Speed);
    Can = false;
    }
}
}
