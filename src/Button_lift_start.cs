/*
 * Starts a run: player movement stays off until the lift animation finishes, then the interface,
 * footsteps and speeds are enabled.
 */
using UnityEngine;

public class Button_lift_start : MonoBehaviour
{
	public GameObject gameInterface;
	public GameObject footStep;
	public GameObject gameStartObjs;

	void Awake ()
	{
		GameObject.Find ("Player").GetComponent<Movement> ().enabled = false;
		gameInterface.SetActive (false);
	}

	void Start ()
	{
		// On a restart the press is simulated, so the lift starts without a click.
		if (InstCTRL.restart) {
			Pressing ();
		}
	}

	void OnMouseDown ()
	{
		InstCTRL.secondChance = false;
		InstCTRL.isGifted = false;
		GiftHelper.ctrl.GiftActionTime ();
		Pressing ();
		audio.Play ();
	}

	void Pressing ()
	{
		collider.enabled = false;
		gameStartObjs.SetActive (true);
		transform.parent.parent.animation.Play ();
		// Action waits for the full length of the grandparent's animation clip.
		Invoke ("Action", transform.parent.parent.animation.clip.length);
	}

	void Action ()
	{
		gameInterface.SetActive (true);
		transform.parent.SendMessage ("CollsEnabled", false);
		SoundCTRL.ctrl.SoundChecker ();
		footStep.SetActive (true);
		Movement movement = GameObject.Find ("Player").GetComponent<Movement> ();
		movement.enabled = true;
		movement.maxSpeed += HardModButton.isHard;
		movement.deltaSpeed += HardModButton.isHard / 10;
		// With the cup gift the speeds are replaced rather than increased; for example, hard mode
		// gives maxSpeed 14.5 and deltaSpeed 0.48.
		if (GiftHelper.giftState == GiftHelper.GiftState.cup) {
			movement.maxSpeed = 12 + HardModButton.isHard;
			movement.deltaSpeed = 0.23f + HardModButton.isHard / 10;
		}

		GameObject.Find ("Player").SendMessage ("AnimationHelper", "Idle");
	}
}
