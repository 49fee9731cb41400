using UnityEngine;

public class RainPositionController : MonoBehaviour
{
	private GameObject player;
	private Vector3 rain_position;

	// Use this for initialization
	
	void Start () {
		player = GameObject.FindWithTag ("Player");
	}

	// Update is called once per frame
	void Update () {

		// Tracks the player on X and Z, 3 units ahead along Z, and keeps its own height.
		transform.position = new Vector3 (player.transform.position.x, transform.position.y, player.transform.position.z + 3f);
			
	}
}
