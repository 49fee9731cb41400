/*
 * Fades this renderer's material to transparent by lowering alpha by a fixed 0.01 each frame, so
 * the fade takes about 100 frames whatever the frame rate.
 */
using UnityEngine;

public class fadeOutText : MonoBehaviour 
{
	private float fadeSpeed = 0.01f;
	private float maxAlpha = 1.0f, minAlpha = 0.0f;
	private bool fadeIn, fadeOut;
	Color color;

	void Awake()
	{
		color = gameObject.GetComponent<Renderer>().material.color;
	}

	void Start () 
	{
		fadeOut = true;
	}
	
	void Update () 
	{
		if (fadeOut && color.a > minAlpha)
		{
			FadeOut();
		}
		// The colour is written back every frame, even after the fade has stopped.
		gameObject.GetComponent<Renderer>().material.color = color;
	}
	
	void FadeOut()
	{
		color.a -= fadeSpeed;
	}
}
