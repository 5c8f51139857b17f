/*
 * Swaps the renderer to matNew on the first click only.
 */
using UnityEngine;

public class MaterialSwitcher : MonoBehaviour
{
	public Renderer _render;
	public Material matNew;

	void OnMouseDown ()
	{
		if (enabled) {
			_render.material = matNew;
			enabled = false;
		}
	}
}
