using UnityEngine;

/// <summary>
/// Hides the HUD during the intial cinematic of the level.
/// </summary>
public class HideHud : MonoBehaviour 
{
    void Start() 
	{
    }

    void hidehud()
    {
        // Throws if no active object has the "Hud" tag.
        GameObject.FindWithTag("Hud").gameObject.SetActive(false);
    }
}
