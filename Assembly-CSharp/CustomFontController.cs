using UnityEngine;

public class CustomFontController : MonoBehaviour {
	
	public static CustomFontController instance;
	
	public Material[] fontsMaterials;
	
	// Use this for initialization
	void Start () {
		// Until this Start runs, instance is null and SetFontMaterial does nothing.
		instance = GetComponent(typeof(CustomFontController)) as CustomFontController;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
