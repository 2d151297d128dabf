using UnityEngine;

/// <summary>
/// Awake tints the shared material, so every renderer using it changes.
/// </summary>
public class BodyColorManager : MonoBehaviour {

	public Material bodyMaterial;
	
	// Use this for initialization
	void Awake () {
		bodyMaterial.color = ColorManager.SELECTED_COLOR;
	}
}
