/*
 * Spawns curDoors corridor segments in a row, each with a random door as its child and one shared
 * random color index.
 */
using UnityEngine;

public class Level_creator : MonoBehaviour
{
	public int curDoors;

	void Start ()
	{
		for (int i = 0; i < curDoors; i++) {
			GameObject wall = Instantiate (InstCTRL.inst.coridors [Random.Range (0, InstCTRL.inst.coridors.Length)],
			                               transform.position + Vector3.forward * 11.1f * i, Quaternion.identity)as GameObject;

			// Doors are offset from the parent's position, not this object's; for i = 2 the wall
			// sits 22.2 units forward and the door 33.1.
			GameObject door = Instantiate (InstCTRL.inst.doors [Random.Range (0, InstCTRL.inst.doors.Length)],
			                               transform.parent.position + Vector3.forward * (11.1f * i + 10.9f), Quaternion.identity)as GameObject;
			door.transform.parent = wall.transform;

			int wallColor = Random.Range (0, InstCTRL.wallsColors.Length);
			wall.SendMessage ("ChangeColor", wallColor);
			door.SendMessage ("ChangeColor", wallColor);
		}
	}
}
