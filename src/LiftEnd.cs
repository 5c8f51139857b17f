/*
 * When the player enters, marks the run ended, freezes its rigidbody, sends End and disables this
 * trigger.
 */
using UnityEngine;

public class LiftEnd : MonoBehaviour
{

	void OnTriggerEnter (Collider coll)
	{
		if (coll.CompareTag ("Player")) {
			Movement.playerState = Movement.PlayerState.end;
			coll.rigidbody.velocity = Vector3.zero;
			coll.rigidbody.isKinematic = true;
			coll.SendMessage ("End");
			collider.enabled = false;
		}
	}
}
