/*
 * Shows a tutorial once. Entering the trigger halts the player and plays the tutorial animation;
 * SetDone hides it and resumes movement. After more than four recorded plays, the component is
 * disabled.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	public GameObject tutorialObject;
	bool done;

	void Awake () {
		tutorialObject.SetActive(false);
		if(PlayerPrefs.GetInt("CurTimesPlay") > 4) { enabled = false; }
	}

	void OnTriggerEnter (Collider coll) {
		// Trigger messages still reach disabled scripts, so the enabled check is what suppresses
		// the tutorial.
		if(coll.CompareTag("Player") && !done && enabled) {
			Movement.mov.enabled = false;
			Movement.mov.rigidbody.velocity = Vector3.zero;
			tutorialObject.SetActive(true);
			tutorialObject.animation.Play();
		}
	}

	void SetDone () {
		tutorialObject.SetActive(false);
		if(!Movement.mov.enabled) { Movement.mov.enabled = true; }
		done = true;
	}
}
