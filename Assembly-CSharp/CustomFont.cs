/*
 * Swaps this renderer's material for an entry of the shared CustomFontController array, when both
 * exist.
 */
using UnityEngine;

public class CustomFont : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	public void SetFontMaterial(int nr)
	{
		if(CustomFontController.instance != null && CustomFontController.instance.fontsMaterials[nr] != null)
		{
			renderer.material = CustomFontController.instance.fontsMaterials[nr];
		}
	}
}
