/*
 * Clicking toggles the static hard-mode bonus between 0 and 2.5. The renderer shows hard mode as
 * the hard material tinted red, and normal mode as the original material tinted green.
 */
using UnityEngine;

public class HardModButton : MonoBehaviour
{
	
	
	public static float isHard;


	public Material hardMat;
	private Material m_Material;

	void Start ()
	{
		m_Material = renderer.material;
		if (isHard != 0) {
			renderer.material = hardMat;
			renderer.material.color = Color.red;
		} else {
			renderer.material.color = Color.green;
		}
	}

	void OnMouseDown ()
	{
		if (audio) {
			audio.Play ();
		}

		if (isHard == 0) {
			isHard = 2.5f;
			renderer.material = hardMat;
			renderer.material.color = Color.red;
		} else {
			isHard = 0;
			renderer.material = m_Material;
			renderer.material.color = Color.green;
		}
	}
}
