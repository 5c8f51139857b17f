using UnityEngine;
 
public class DestroyTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider coll) {
		if (coll.CompareTag("Player")) {
			// A 5-second delay lets the player clear the piece before its parent is destroyed.
			Invoke("Test", 5.0f);	
		}
	}
		
	void Test() {
		Destroy(transform.parent.gameObject);
	}
}
