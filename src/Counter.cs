/*
 * Sends UpdateScore to the shared interface object when the player enters this trigger.
 */
using UnityEngine;
 
public class Counter : MonoBehaviour {
	
	void OnTriggerEnter(Collider coll) {
		if (coll.CompareTag("Player")) {
			InstCTRL.interf.SendMessage("UpdateScore");
			
		}
	}
}
