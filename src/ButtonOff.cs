/*
 * Turns off its own GameObject half a second after it is clicked.
 */
using UnityEngine;
 
public class ButtonOff : MonoBehaviour {
 
	void OnMouseDown(){
	Invoke ("AfterDown", 0.5f);
	}
    void AfterDown() {
	gameObject.SetActive(false);
	}
	
}
