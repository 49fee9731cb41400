/*
 * Turns a left-button drag into slicing: on release it samples rays along the dragged screen
 * segment and sends each hit collider a Split message with a cutting plane. The started flag makes
 * a release count only after a press.
 */
using UnityEngine;

public class MouseSplit : MonoBehaviour {
    bool started;
    Vector3 start;
    Vector3 end;
    public int raycastCount = 10;

    public void Update() {
        if (Input.GetMouseButtonDown(0)) {
            start = Input.mousePosition;
            started = true;
        }

        if (Input.GetMouseButtonUp(0) && started) {
            end = Input.mousePosition;

            Camera camera = Camera.main;
            float distance = camera.near;
            Vector3 dragDirection = camera.ScreenToWorldPoint(new Vector3(end.x, end.y, distance)) - camera.ScreenToWorldPoint(new Vector3(start.x, start.y, distance));

            for (int i = 0; i < raycastCount; i++) {
                // t runs from 0 to (raycastCount-1)/raycastCount, so with 10 rays the release
                // point itself is never sampled.
                Ray ray = camera.ScreenPointToRay(Vector3.Lerp(start, end, (float)i / raycastCount));

                RaycastHit hit;
                if (Physics.Raycast(ray, out hit)) {
                    // The normal is perpendicular to both the drag and the view ray, so the plane
                    // contains the ray and follows the drag line through the hit point.
                    Plane plane = new Plane(Vector3.Normalize(Vector3.Cross(dragDirection, ray.direction)), hit.point);
                    hit.collider.SendMessage("Split", new Plane[] { plane }, SendMessageOptions.DontRequireReceiver);
                }
            }

            started = false;
        }
    }
}
