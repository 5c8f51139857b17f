/*
 * Shows the Google Play player's icon on the avatar whenever one is available, reassigning it
 * every physics step. Pressing the object connects to Google Play, and releasing it opens the
 * achievements UI.
 */
using UnityEngine;

public class PlayService : MonoBehaviour {
	public GameObject avatar;
	Texture defaulttexture;
	
	void Start () {
		defaulttexture = avatar.GetComponent<Renderer>().material.mainTexture;
	}
	
	void FixedUpdate () {
		if(SA_Singleton<GooglePlayManager>.instance.player.icon != null) {
			avatar.GetComponent<Renderer>().material.mainTexture = SA_Singleton<GooglePlayManager>.instance.player.icon;
		}
	}

	void OnMouseDown () {
		audio.Play();
		print("1");
		SA_Singleton<GooglePlayConnection>.instance.connect();
	}

	void OnMouseUp () {
		print("2");
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
	}
}
