/*
 * Removes its own GameObject four seconds after it starts.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	void Start () {
	
		Destroy(gameObject,4);
	}
	

	void Update () {
	
	}
}
