/*
 * When the player enters the trigger, destroys the parent five seconds later, and this object goes
 * with it.
 */
using UnityEngine;
 
public class DestroyTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider coll) {
		if (coll.CompareTag("Player")) {
			Invoke("DestroyParent", 5.0f);	
		}
	}
		
	void DestroyParent() {
		Destroy(transform.parent.gameObject);
	}
}
