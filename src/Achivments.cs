using UnityEngine;
 
public class Achivments : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Opening the achievements screen requests a Play Games connection first, then the UI, on
	/// every press.
	/// </summary>
	void OnMouseDown(){
		audio.Play();
		print("1");
		SA_Singleton<GooglePlayConnection>.instance.connect();
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
	}
	
	
    void OnMouseUp(){
		print("2");
	}
}
