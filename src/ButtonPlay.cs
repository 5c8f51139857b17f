/*
 * When clicked, plays its animation and sound, then loads scene curLevel once the animation clip
 * has finished.
 */
using UnityEngine;
 
public class ButtonPlay : MonoBehaviour {
	 public int curLevel = 1;
	

	void OnMouseDown(){
		animation.Play();
		audio.Play();
		Invoke("Action", animation.clip.length);
	}
	
    void Action () {
		Application.LoadLevel(curLevel);
	}
}
