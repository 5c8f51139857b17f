/*
 * Plays stepSound every stepDelay seconds by counting a timer down each frame and resetting it
 * when it reaches zero.
 */
using UnityEngine;
 
public class FoodStep : MonoBehaviour {
 	
	 
	public AudioClip stepSound;
	
	public float stepDelay;
	
	private float timer;
	
 
	void Start () {
		timer = stepDelay;
	}
	
	
	void Update () {
		// If stepDelay is zero or less, the timer never starts and no sound plays.
		if (timer > 0) {
			timer = timer - Time.deltaTime;
			
			if (timer <= 0) {
				audio.PlayOneShot(stepSound);
			
				timer = stepDelay;
			}
		}
	}
}
