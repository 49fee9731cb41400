/*
 * On left-click, spawns the prefab where the cursor's camera ray starts and, if it has a
 * Rigidbody, fires it along that ray.
 */
using UnityEngine;

public class MouseInstantiate : MonoBehaviour {
    public GameObject prefabToInstantiate;
    public float speed = 7f;

    public void Update() {
        if (Input.GetMouseButtonDown(0) && prefabToInstantiate != null) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            GameObject newObject = Instantiate(prefabToInstantiate, ray.origin, Quaternion.identity) as GameObject;
            if (newObject.GetComponent<Rigidbody>() != null) {
                // ray.direction is unit length, so launch speed equals speed.
                newObject.GetComponent<Rigidbody>().velocity = ray.direction * speed;
            }
        }
    }
}
