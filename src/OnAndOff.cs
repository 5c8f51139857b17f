using UnityEngine;

public class OnAndOff : MonoBehaviour {

	public GameObject[] on;
	public GameObject[] off;

	void OnMouseDown () {
		if(animation) {
			animation.Play();
		}
		if(audio) {
			audio.Play();
		}
		// The toggle waits the clip's length, or happens at once without an Animation.
		Invoke("Action", animation ? animation.clip.length : 0);
	}

	void Action () {
		for(int a=0; a<on.Length; a++) {
			on[a].SetActive(true);
		}

		for(int b=0; b<off.Length; b++) {
			off[b].SetActive(false);
		}
	}
}
