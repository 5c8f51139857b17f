/*
 * Private ChangeMaterial assigns _material to _render and is reachable through SendMessage.
 */
using UnityEngine;

public class Material_changer : MonoBehaviour
{
	public Renderer _render;
	public Material _material;
	
	private void ChangeMaterial ()
	{
		_render.material = _material;
	}
}
