/*
 * Floats a TextMesh up one unit per second and fades its alpha linearly, e.g. 0.5 halfway through
 * fadeTime, then destroys the object at zero.
 */
using UnityEngine;

public class ScoreTextScript : MonoBehaviour
{
	float startTime;
	public float fadeTime = 1f;

	
	void Start ()
	{
		startTime = Time.time;
	}
	
	void Update ()
	{
		transform.Translate (0f, Time.deltaTime * 1f, 0f);

		float intensity = (1f - (Time.time - startTime) / fadeTime);
		GetComponent<TextMesh>().color = new Color(1f, 1f, 1f, intensity);

		if (intensity <= 0f)
		{
			Destroy(gameObject);
		}
	}
}
