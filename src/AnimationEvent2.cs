/*
 * Holds ten assignable clips and offers ten parameterless methods, each playing one clip through
 * the attached audio source, so that an animation event can choose a sound by method name.
 */
using UnityEngine;
 
public class AnimationEvent2 : MonoBehaviour {
 
	public AudioClip sound;
	public AudioClip sound2;
	public AudioClip sound3;
	public AudioClip sound4;
	public AudioClip sound5;
	public AudioClip sound6;
	public AudioClip sound7;
	public AudioClip sound8;
	public AudioClip sound9;
	public AudioClip sound10;
	
    /// <summary>
    /// PlayOneShot plays the clip on top of any sound already playing, so it does not replace the
    /// source's own clip.
    /// </summary>
    void SoundPlay () {
        audio.PlayOneShot(sound);
    }
	void SoundPlay2 () {
        audio.PlayOneShot(sound2);
    }
	void SoundPlay3 () {
        audio.PlayOneShot(sound3);
    }
	   void SoundPlay4 () {
        audio.PlayOneShot(sound4);
    }
  
    void SoundPlay5 () {
        audio.PlayOneShot(sound5);
    }
	void SoundPlay6 () {
        audio.PlayOneShot(sound6);
    }
	
	void SoundPlay7 () {
        audio.PlayOneShot(sound7);
    }
	   void SoundPlay8 () {
        audio.PlayOneShot(sound8);
    }
  void SoundPlay9 () {
        audio.PlayOneShot(sound9);
    }
  void SoundPlay10 () {
        audio.PlayOneShot(sound10);
    }
}
