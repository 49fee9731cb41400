using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows average FPS over each interval in a UI Text on the same object.
/// </summary>
public class CSharpFPS : MonoBehaviour {
	public float updateInterval = 0.5f;
	private float accum  ; // FPS accumulated over the interval
	private float frames ; // Frames drawn over the interval
	private float timeleft ; // Left time for current interval
	private Text fps;
	
	private void Start ()
	{
		fps = GetComponent<Text>();
		
		if( !fps  ) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		Application.targetFrameRate = 60;
		timeleft = updateInterval  ;
	}

	private void Update ()
	{
		timeleft -= Time.deltaTime  ;
		// Dividing timeScale by deltaTime gives instantaneous FPS scaled by timeScale; at
		// timeScale 0 this adds 0.
		accum += Time.timeScale/Time.deltaTime  ;
		++frames ;

		if( timeleft <= 0.0 )
		{
			// Mean of per-frame rates, e.g. frames at 60 and 30 give 45.
			fps.text = "FPS = " + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
