/*
 * Forwards a configured message to recipient when the player enters this 2D trigger.
 */
using UnityEngine;

public class Messanger : MonoBehaviour
{
	public GameObject recipient;
	public string message;

	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.CompareTag ("Player")) {
			recipient.SendMessage (message);
		}
	}

}
