/*
 * Initializes Unity Ads at start and shows an ad when clicked, if one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {

	void Start () {
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	}

	void OnMouseDown () {
		if(Advertisement.isReady()) {
			Advertisement.Show();
		}
	}
}
