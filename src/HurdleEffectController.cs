/*
 * Spawns the Sparks resource at the hurdle's position whenever a Player-tagged object collides
 * with it.
 */
using UnityEngine;

public class HurdleEffectController : MonoBehaviour {

    void OnCollisionEnter(Collision collision) {

        if (collision.gameObject.CompareTag("Player")) { 
            Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
        }
    }
}
