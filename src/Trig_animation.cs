/*
 * Plays this object's animation when a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class Trig_animation : MonoBehaviour {


	void OnTriggerEnter (Collider coll) {
		if(coll.CompareTag("Player")) {
			animation.Play();
		}
	}
}
