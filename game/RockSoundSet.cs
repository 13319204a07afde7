/*
 * Groups the rock ground's six clips: four move sounds, a jump sound and a fall sound.
 */
using UnityEngine;

[System.Serializable]
public class RockSoundSet {

 public AudioClip MoveSound1;
 public AudioClip MoveSound2;
 public AudioClip MoveSound3;
 public AudioClip MoveSound4;
 public AudioClip JumpSound;
 public AudioClip FallSound;
}
