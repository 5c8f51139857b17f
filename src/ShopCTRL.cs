using UnityEngine;

public class ShopCTRL : MonoBehaviour
{
	// The number of gifts the player holds.
	public static int curGifts;

	void Awake ()
	{
		curGifts = PlayerPrefs.GetInt ("Gifts");
	}
}
