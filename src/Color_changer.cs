/*
 * Sets this object's material colour to the colour assigned in the inspector, during Awake.
 */
using UnityEngine;
 
public class Color_changer : MonoBehaviour {
    public Color color;
	
	void Awake() {
		renderer.material.color = color;	
	}
}
