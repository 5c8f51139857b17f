using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game interface: each point also counts an opened door, which hands swipes on to the next door.
/// </summary>
public class InterfaceCTRL : MonoBehaviour
{
	public Text scoreText;

	void UpdateScore ()
	{
		InstCTRL.score++;
		InstCTRL.curOpenedDoors++;
		scoreText.text = InstCTRL.score + string.Empty;
	}
}
