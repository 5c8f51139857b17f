/*
 * Toggles a set of menu colliders together, and closes the credits panel while re-enabling them.
 */
using UnityEngine;

public class MenuCTRL : MonoBehaviour
{
	public Collider[] colls;
	public GameObject creditsInter;

	public void CollsEnabled (bool allow)
	{
		for (int i = 0; i < colls.Length; i++) {
			colls [i].enabled = allow;
		}
	}

	public void OffCredits ()
	{
		if (audio) {
			audio.Play ();
		}
		creditsInter.SetActive (false);
		CollsEnabled (true);
	}
	
}
