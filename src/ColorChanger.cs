/*
 * Sets a group of renderers to a colour from the shared wall colour table, and switches them to
 * the Diffuse shader on enable while the lightning gift is active.
 */
using UnityEngine;
 
public class ColorChanger : MonoBehaviour {
	public Renderer[] mats;
	 
	/// <summary>
	/// SendMessage calls this with an index into InstCTRL.wallsColors, and every renderer receives
	/// the same colour.
	/// </summary>
	void ChangeColor (int number) {
		for (int i = 0; i < mats.Length; i++) {
			mats[i].material.color = InstCTRL.wallsColors[number];
		}
	}
	
	void OnEnable() {
		if (GiftHelper.giftState == GiftHelper.GiftState.lightning) {
			Shader shaderStandart = Shader.Find("Diffuse");
			for (int i = 0; i < mats.Length; i++) {
				mats[i].material.shader = shaderStandart;
			}
		}
	}
}
