/*
 * Builds more of the level each time the player crosses this trigger. It may drop a gift, then
 * spawns a random corridor and a matching door ahead of the parent transform and gives both one
 * random wall colour. It also numbers the door in the door sequence and places up to three health
 * pickups. The prefab arrays change with InstCTRL.curOpenedDoors, with switch points at 35 and 80.
 * createState says which way the spawn point faces: straight ahead, or turned 90 degrees left or
 * right. Each state has its own fixed offsets.
 */
using UnityEngine;
 
public class CoridorCreator : MonoBehaviour {
 
    /// <summary>
    /// Chooses which set of offsets and rotations is used for spawning. Gifts can appear only in
    /// the none state.
    /// </summary>
    public enum CreateState {none, right, left}
    public CreateState createState = CreateState.none;
	
	/// <summary>
	/// These keep the corridor and door spawned in this call, so the shared steps after the tier
	/// branches can colour, parent and number them.
	/// </summary>
	GameObject coridor;
	GameObject door;
 
	
	void OnTriggerEnter(Collider coll) {
	
		if (coll.CompareTag("Player")) {
			// Every spawn position and rotation is measured from the parent transform, not from
			// this trigger.
			Transform _transform = transform.parent;
			//Random Gift Spawn
			if( createState == CreateState.none ) {
            	// The gift roll depends on ShopCTRL.curGifts. Below 4 the range is 0-99, a 1 in
            	// 100 chance of rolling 8. From 4 to 8 it stays 0-999, a 1 in 1000 chance. Above 8
            	// it is 0-9999, a 1 in 10000 chance.
            	int gift_rand = Random.Range(0, 1000);
            	if(ShopCTRL.curGifts < 4) { gift_rand = Random.Range(0 , 100); } 
            	if(ShopCTRL.curGifts > 8) { gift_rand = Random.Range(0 , 10000); } 
            	if(gift_rand == 8) {
                    InstCTRL.isGifted = true;
            		// The gift appears 13.5 to 18.7 units ahead of the parent, up to 1.2 units to
            		// either side, with the parent's rotation.
            		Instantiate(InstCTRL._gift, (_transform.position + _transform.forward * (13.5f + Random.Range(0.0f, 5.2f)) + _transform.right * Random.Range(-1.2f, 1.2f)), _transform.rotation);	
            	}
			}
			//Random Coridor
			if(InstCTRL.curOpenedDoors < 35) { 
				// First tier, used while fewer than 35 doors are opened. The corridor index also
				// sets where the door goes: below 4 it sits straight ahead, 4 puts it on the left
				// turned -90 degrees, and any higher index puts it on the right turned +90
				// degrees. The order of the corridor arrays must follow this rule.
				int coridor_rand = Random.Range(0, InstCTRL.inst.coridors.Length);
			 	
				if(createState == CreateState.none) {    
						// In the straight state the corridor starts 11.1 units ahead with the
						// parent's rotation, and a straight door sits 22 units ahead.
						coridor = (GameObject)Instantiate(InstCTRL.inst.coridors[coridor_rand], (_transform.position + _transform.forward * 11.1f), _transform.rotation);
					if(coridor_rand < 4) {
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position + _transform.forward * 22.0f), _transform.rotation);
					} else if(coridor_rand == 4) {
						// For index 4 the door goes 24.56 units forward, 13.57 left and 0.04 down,
						// facing the parent's heading minus 90 degrees.
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position + _transform.forward * (22.0f + 2.56f) - _transform.right * 13.57f - _transform.up * 0.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
					} else {
						// For higher indexes the door goes 24.25 units forward, 13.2 right and
						// 0.04 down, facing the parent's heading plus 90 degrees.
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position + _transform.forward * (22.0f + 2.25f) + _transform.right * 13.2f - _transform.up * 0.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
						}
				}	
				else if(createState == CreateState.left) {
					// In the left state the corridor is turned -90 degrees and placed 13.475 units
					// ahead and 13.4 to the left, so its forward direction points along the
					// parent's left.
					coridor = (GameObject)Instantiate(InstCTRL.inst.coridors[coridor_rand], (_transform.position + _transform.forward * (11.1f + 2.375f) - _transform.right * 13.4f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
					if(coridor_rand < 4) {
						// A straight door on a left-facing corridor sits 13.475 ahead and 24.62
						// (13.4 + 11.22) to the left, with the same rotation as the corridor.
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position + _transform.forward * (11.1f + 2.375f) - _transform.right * (13.4f + 11.22f)), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
					} else if (coridor_rand == 4) {
						// A further left turn from a left-facing corridor points back against the
						// parent's heading, so the door is turned -180 degrees and placed 26.9
						// units straight left.
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position - _transform.right * 26.9f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 180, 0));
					} else {
						// A right turn from a left-facing corridor brings back the parent's
						// heading, so this door keeps the parent's yaw, 26.54 units left and
						// 26.634 ahead.
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position - _transform.right * 26.54f + _transform.forward * 26.634f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y, 0));
					}
				}
				else if(createState == CreateState.right) {
					// The right state mirrors the left one: the corridor is turned +90 degrees and
					// placed 13.119 units ahead and 13.04 to the right.
					coridor = (GameObject)Instantiate(InstCTRL.inst.coridors[coridor_rand], (_transform.position + _transform.forward * 13.119f + _transform.right * 13.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
					if(coridor_rand < 4) {
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position + _transform.forward * 13.119f + _transform.right * 24.264f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
					} else if(coridor_rand == 4) {
						// A left turn from a right-facing corridor brings back the parent's
						// heading, so the door keeps the parent's yaw.
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position + _transform.right * 26.507f + _transform.forward * 26.659f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y, 0));
					} else {
						// A further right turn from a right-facing corridor faces back, so the
						// door is turned +180 degrees and placed 26.18 units to the right.
						door = (GameObject)Instantiate(InstCTRL.inst.doors[Random.Range(0, InstCTRL.inst.doors.Length)], (_transform.position + _transform.right * 26.18f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 180, 0));
					}
				}
		}
		else if (InstCTRL.curOpenedDoors >= 35 && InstCTRL.curOpenedDoors < 80) {
			// Second tier, for 35 to 79 opened doors. It uses coridors_2 and doors_2 with the same
			// index rule and almost the same offsets.
			int coridor_rand = Random.Range(0, InstCTRL.inst.coridors_2.Length);
				
			if(createState == CreateState.none) {	
	    			coridor = (GameObject)Instantiate(InstCTRL.inst.coridors_2[coridor_rand], (_transform.position + _transform.forward * 11.1f), _transform.rotation);
				if(coridor_rand < 4) {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position + _transform.forward * 22.0f), _transform.rotation);
				} else if(coridor_rand == 4) {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position + _transform.forward * (22.0f + 2.63f) - _transform.right * 13.57f - _transform.up * 0.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
				} else {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position + _transform.forward * (22.0f + 2.25f) + _transform.right * 13.2f - _transform.up * 0.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
				}
			}
				
			else if(createState == CreateState.left) {
				coridor = (GameObject)Instantiate(InstCTRL.inst.coridors_2[coridor_rand], (_transform.position + _transform.forward * (11.1f + 2.375f) - _transform.right * 13.4f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
				if(coridor_rand < 4) {
			    	door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position + _transform.forward * (11.1f + 2.375f) - _transform.right * (13.4f + 11.22f)), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
				} else if (coridor_rand == 4) {
	    			door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position - _transform.right * 26.9f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 180, 0));
				} else {
	    			door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position - _transform.right * 26.54f + _transform.forward * 26.634f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y, 0));
				}
			}
				
			else if(createState == CreateState.right) {   
	    			coridor = (GameObject)Instantiate(InstCTRL.inst.coridors_2[coridor_rand], (_transform.position + _transform.forward * 13.119f + _transform.right * 13.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
				if(coridor_rand < 4) {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position + _transform.forward * 13.119f + _transform.right * 24.264f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
				} else if(coridor_rand == 4) {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position + _transform.right * 26.507f + _transform.forward * 26.659f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y, 0));
				} else {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_2[Random.Range(0, InstCTRL.inst.doors_2.Length)], (_transform.position + _transform.right * 26.18f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 180, 0));
				}
			}	
		}
		else 
		    if(InstCTRL.curOpenedDoors >= 80) {
		    // Third tier, for 80 or more opened doors. It uses coridors_3 and doors_3.
		    int coridor_rand = Random.Range(0, InstCTRL.inst.coridors_3.Length);
				
			if(createState == CreateState.none) {	
	    			coridor = (GameObject)Instantiate(InstCTRL.inst.coridors_3[coridor_rand], (_transform.position + _transform.forward * 11.1f), _transform.rotation);
				if(coridor_rand < 4) {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position + _transform.forward * 22.0f), _transform.rotation);
				} else if(coridor_rand == 4) {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position + _transform.forward * (22.0f + 2.63f) - _transform.right * 13.57f - _transform.up * 0.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
				} else {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position + _transform.forward * (22.0f + 2.25f) + _transform.right * 13.2f - _transform.up * 0.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
				}
			}
				
			else if(createState == CreateState.left) {
				coridor = (GameObject)Instantiate(InstCTRL.inst.coridors_3[coridor_rand], (_transform.position + _transform.forward * (11.1f + 2.375f) - _transform.right * 13.4f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
				if(coridor_rand < 4) {
			    	door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position + _transform.forward * (11.1f + 2.375f) - _transform.right * (13.4f + 11.22f)), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 90, 0));
				} else if (coridor_rand == 4) {
	    			door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position - _transform.right * 26.9f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y - 180, 0));
				} else {
	    			door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position - _transform.right * 26.54f + _transform.forward * 26.634f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y, 0));
				}
			}
				
			else if(createState == CreateState.right) {   
	    			coridor = (GameObject)Instantiate(InstCTRL.inst.coridors_3[coridor_rand], (_transform.position + _transform.forward * 13.119f + _transform.right * 13.04f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
				if(coridor_rand < 4) {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position + _transform.forward * 13.119f + _transform.right * 24.264f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 90, 0));
				} else if(coridor_rand == 4) {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position + _transform.right * 26.507f + _transform.forward * 26.659f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y, 0));
				} else {
					door = (GameObject)Instantiate(InstCTRL.inst.doors_3[Random.Range(0, InstCTRL.inst.doors_3.Length)], (_transform.position + _transform.right * 26.18f), Quaternion.Euler(0, _transform.rotation.eulerAngles.y + 180, 0));
				}
			}	
				// Only in the third tier, straight pieces other than index 0 also send
				// ChangeMaterial to their door.
				if(coridor_rand < 4 && coridor_rand != 0) {
					door.SendMessage("ChangeMaterial");
				}
			}
				
			// Each spawn sends UpSpeed to the player's object, whatever the tier or state.
			coll.SendMessage("UpSpeed");
			// One colour index is drawn and sent to both pieces, so the corridor and its door
			// share a colour from InstCTRL.wallsColors.
			int rand = Random.Range(0, InstCTRL.wallsColors.Length);
			coridor.SendMessage("ChangeColor", rand);
			door.SendMessage("ChangeColor", rand);
			// Because the door is a child of the corridor, destroying the corridor also removes
			// the door.
			door.transform.parent = coridor.transform;
			// curDoors counts spawned doors, and its new value becomes this door's sequence
			// number.
			InstCTRL.curDoors++;
			// Only doors with DoorCTRL get a number. DoorCTRL.Update responds only when that
			// number equals InstCTRL.curOpenedDoors, so doors accept input one at a time in spawn
			// order.
			if(door.GetComponent<DoorCTRL>()) {
				door.SendMessage("SetDoor", InstCTRL.curDoors);
			}
			
			//Random health
			rand = Random.Range(0, 4);
			// Random.Range(0, 4) with integers leaves out 4, so 0 to 3 health pickups spawn. Each
			// is 12.5 to 21 units ahead, up to 1.5 units to the side and 0.058 up, with a random
			// yaw.
			for(int i = 0; i < rand; i++) {
				Instantiate(InstCTRL._healthPoint, _transform.position + _transform.right*Random.Range(-1.5f, 1.5f) + _transform.up*0.058f + _transform.forward*(12.5f + Random.Range(0.0f, 8.5f)), Quaternion.Euler(0, Random.Range(0, 360), 0));
			}
 
		 }
	}
}
