/*
 * Destroys its own GameObject seven seconds after Start.
 */
using UnityEngine;
 
public class DestroyTimer : MonoBehaviour {
	
	void Start() {
		Destroy(this.gameObject, 7.0f);
	}
}
