using UnityEngine;

public class PlayerTriggersWithBoat : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision collide){
		
	
	if(collide.gameObject.CompareTag("Player")){
			

			Destroy(gameObject);
			
			// The self-destroy above takes effect at frame end, so this spawn still runs; the
			// debris lasts 2 seconds.
			GameObject Go=(GameObject)Instantiate(Resources.Load("Props/wood_animation_for_boat_ 1"),transform.position,Quaternion.identity);
			Destroy(Go,2);
			
			
		}
		
	}
	
}
