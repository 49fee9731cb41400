using UnityEngine;

public class PlayMovie : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Plays the file from StreamingAssets; on handheld devices the call blocks the game until
		// the movie ends.
		Handheld.PlayFullScreenMovie("TestVideo.mp4",
		                              Color.black,
		                              FullScreenMovieControlMode.Full,
		                              FullScreenMovieScalingMode.Fill);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
