using UnityEngine;

/// <summary>
/// The held gift (character) and the Player's animations.
/// </summary>
public class GiftHelper : MonoBehaviour
{
	public enum GiftState { none, cup, lightning, horse, knife, drel, cart, boombox, poter }

	public static GiftState giftState;
	public static GiftHelper ctrl;
	// Keys the per-gift best score and names the gift's clip.
	public static string[] giftName = { "Man", "Cup", "Lightning", "Horse", "Knife", "Drel", "Cart", "Boombox", "Poter" };
	// The camera's x angle for each gift after none.
	public float[] angleCamX;

	void Awake ()
	{
		ctrl = this;
	}

	/// <summary>
	/// Called as a run starts: takes the held gift and turns the camera to its angle.
	/// </summary>
	public void GiftActionTime ()
	{
		giftState = (GiftState)PlayerPrefs.GetInt ("Gift");
		Camera.main.GetComponent<Cam_rotate_parant> ().UpdateRot ();
	}

	public void AnimationAction ()
	{
		animation.Play (giftName [(int)giftState]);
	}

	void AnimationHelper (string clip)
	{
		animation.Play (clip);
	}
}
