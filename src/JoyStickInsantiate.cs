/*
 * Spawns an on-screen joystick where the first touch begins, and destroys one object tagged Single
 * Joystick when that touch ends.
 */
using UnityEngine;

public class JoyStickInsantiate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0)
        if(Input.GetTouch(0).phase == TouchPhase.Began)
                {
                  // Screen pixel coordinates are used directly as the spawn position, with z set
                  // to 0.
                  Instantiate(Resources.Load("Single Joystick"), new Vector3(Input.GetTouch(0).position.x ,Input.GetTouch(0).position.y,0), Quaternion.identity);
                }

        if (Input.touchCount > 0)
        if(Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            GameObject toBeDestroyed = GameObject.FindWithTag("Single Joystick");
            if(toBeDestroyed!=null)
            Destroy(toBeDestroyed.gameObject);
        }

      
    }
}
