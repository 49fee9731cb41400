using UnityEngine;

public class RealtimeReflection : MonoBehaviour {

	private ReflectionProbe probe;
	
	// Use this for initialization
	void Awake () {
		probe = GetComponent<ReflectionProbe>();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Places the probe at the camera mirrored through y = 0. The probe is re-rendered every
		// frame.
		probe.transform.position = new Vector3( (Camera.main.transform.position.x), (Camera.main.transform.position.y) * -1, Camera.main.transform.position.z);
		
		probe.RenderProbe();
	}
}
