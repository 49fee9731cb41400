using UnityEngine;

public class OcclusionController : MonoBehaviour {

    /// <summary>
    /// This script makes the objects on layer 10 disappear when they are more than 350 units away from the main camera
    /// </summary>
	// Use this for initialization
	void Start () {
		
		// Unity expects 32 entries, one per layer. A 0 keeps the camera's far clip plane.
		float[] distances=new float[32];
		
		distances [10] = 350;
		
		Camera.main.layerCullDistances = distances;
	
	}
	
}
