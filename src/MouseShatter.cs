/*
 * On left-click, casts a ray through the cursor and sends the hit collider a Shatter message
 * carrying the world hit point.
 */
using UnityEngine;

public class MouseShatter : MonoBehaviour {
    public void Update() {
        if (Input.GetMouseButtonDown(0)) {
            RaycastHit hit;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit)) {
                hit.collider.SendMessage("Shatter", hit.point, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
