/*
 * When clicked, sends EndComics to the object named Player and turns off its own collider and
 * script.
 */
using UnityEngine;
 
public class Button_lift : MonoBehaviour {
    
    
	void OnMouseDown(){
        GameObject.Find("Player").SendMessage("EndComics");
        collider.enabled = false;
        enabled = false;
	}	
}
