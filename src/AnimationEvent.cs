/*
 * Plays the attached audio source whenever an animation event calls SoundPlaying.
 */
using UnityEngine;
 
public class AnimationEvent : MonoBehaviour {
 
	
    public void SoundPlaying(){
		audio.Play();
	}
}
