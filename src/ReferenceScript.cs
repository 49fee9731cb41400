/*
 * Holds a sprite array and looks sprites up by exact name, returning the first match, or null when
 * none matches.
 */
using UnityEngine;
using System;

public class ReferenceScript : MonoBehaviour {
	
    public Sprite[] sprites;

    void DestroyMainMenu()
    {
        Destroy(GameObject.FindWithTag("MainMenu"));
    }

	internal Sprite GetSprite (string name)
	{
		for (int i = 0; i < sprites.Length; i++) {
			if (sprites[i].name.Equals(name)) {
				return sprites[i];
			}
		}

        return null;
    }

}
