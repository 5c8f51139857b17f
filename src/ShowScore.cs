/*
 * Writes the current score into this object's Text each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowScore : MonoBehaviour {
	
	void OnEnable () {
		GetComponent<Text>().text = InstCTRL.score + string.Empty;
	}
}
