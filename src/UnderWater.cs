/*
 * Gives the scene an underwater look while this object's height is below underwaterLevel. It plays
 * the first child's bubble particles, turns on fog in the camera's background colour and swaps the
 * skybox for noSkybox. Rising above the level stops the bubbles and restores the fog and skybox
 * values captured in Start. Because the restore runs only while the bubbles are not stopped, it
 * happens once per crossing.
 */
using UnityEngine;

public class UnderWater : MonoBehaviour {

	public int underwaterLevel;
	private ParticleSystem bubbles;
	
	private Transform cameraTransform;
	private bool defaultFog;
	private Color defaultFogColor;
	private float defaultFogDensity;
	private Material defaultSkybox;
	private Material noSkybox;

	private void Start () {
		bubbles = this.transform.GetChild(0).GetComponent<ParticleSystem>();
		defaultFog = RenderSettings.fog;
		defaultFogColor = RenderSettings.fogColor;
		defaultFogDensity = RenderSettings.fogDensity;
		defaultSkybox = RenderSettings.skybox;

		Camera.main.backgroundColor = new Color (0.1f, 0.3f, 0.4f, 0.7f);

		cameraTransform = transform;
	}
	
	private void LateUpdate () {
		if(cameraTransform.position.y < underwaterLevel) {
			if(!bubbles.isPlaying) {
				bubbles.Play();
			}
			// Under water: fog in the water's colour, and the camera's background in place of the sky.
			RenderSettings.fog = true;
			RenderSettings.fogColor = Camera.main.backgroundColor;
			RenderSettings.fogDensity = defaultFogDensity;

			RenderSettings.skybox = noSkybox;
		}
		else if(!bubbles.isStopped) {
			bubbles.Stop();
			RenderSettings.fog = defaultFog;
			RenderSettings.fogColor = defaultFogColor;
			RenderSettings.fogDensity = defaultFogDensity;
			RenderSettings.skybox = defaultSkybox;
		}
	}
}
