/*
 * Plays the AudioSource on the scene object named BulletSound when PlayBulletSound is called.
 */
using UnityEngine;

public class AnimationSoundEventScript : MonoBehaviour {

    public AnimationSoundEventScript()
    {
    }

	public void PlayBulletSound()
	{
		GameObject.Find("BulletSound").GetComponent<AudioSource>().Play();
	}
}
