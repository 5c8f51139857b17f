/*
 * Mutes or unmutes music and footsteps on click; while palochka is active, the sounds are muted.
 */
using UnityEngine;

public class Sound_button : MonoBehaviour
{
	public GameObject palochka;
	public AudioSource mainSound;
	public AudioSource footStep;

	void OnMouseDown ()
	{
		audio.Play ();
		if (palochka.activeInHierarchy) {
			palochka.SetActive (false);
			mainSound.enabled = true;
			footStep.enabled = true;
		} else {
			palochka.SetActive (true);
			mainSound.enabled = false;
			footStep.enabled = false;
		}
	}
}
