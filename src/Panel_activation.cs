/*
 * Opens a panel on click and disables the parent's menu colliders through CollsEnabled.
 */
using UnityEngine;

public class Panel_activation : MonoBehaviour
{
	public GameObject panel;

	void OnMouseDown ()
	{
		panel.SetActive (true);
		if (audio) {
			audio.Play ();
		}
		transform.parent.SendMessage ("CollsEnabled", false);
	}
}
