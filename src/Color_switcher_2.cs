/*
 * Copies the shared colour InstCTRL._color onto this object's material at Start.
 */
using UnityEngine;
 
public class Color_switcher_2 : MonoBehaviour {
    	
    
	void Start() {

		renderer.material.color = InstCTRL._color;
		
	
	}
}
