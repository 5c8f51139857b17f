/*
 * At a turn trigger, snaps the player to this object's position and rotation and redirects its
 * velocity along the new forward direction.
 */
using UnityEngine;

public class Turner : MonoBehaviour
{
	void OnTriggerEnter (Collider coll)
	{
		if (coll.CompareTag ("Player")) {
			Transform camParent = Camera.main.transform;
			Transform playerT = coll.transform;
			camParent.parent = null;
			playerT.rotation = transform.rotation;
			playerT.position = transform.position;
			playerT.rigidbody.velocity = playerT.forward * playerT.GetComponent<Movement> ().speed;
			camParent.parent = playerT;
		}
	}
	
}
