using UnityEngine;

public class UnityAdsExample : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Ads are initialized when this object starts.
		UnityAdsHelper.Initialize ();
	}
}
