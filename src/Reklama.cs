using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The ad offer on the death screen: watching it spends the second chance, and Movement revives the
/// hero once the ad is over.
/// </summary>
public class Reklama : MonoBehaviour
{
	void OnMouseDown ()
	{
		InstCTRL.secondChance = true;
		InstCTRL.pause = true;
		Time.timeScale = 0;
		Advertisement.Show ();
	}
}
