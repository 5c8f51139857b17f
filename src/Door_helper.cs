/*
 * One leaf of a double door. A click turns off its collider, halves the linked Death damage by
 * integer division (15 becomes 7), plays any animation and reports to the parent's UpCount. Crush
 * plays the crush clip only if the leaf has not been clicked.
 */
using UnityEngine;
 
public class Door_helper : MonoBehaviour {
 
	public Death _death;
	public AnimationClip _animCrush;
	
	void OnMouseDown() {
		collider.enabled = false;
		_death.damage = _death.damage / 2;
        if(animation) {
		animation.Play();	
        }
		transform.parent.SendMessage("UpCount");
	}
	
	void Crush() {
		if(collider.enabled == true) {
			animation.Play(_animCrush.name);
			collider.enabled = false;	
		}
	}
}
