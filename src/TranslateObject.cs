/*
 * Moves the object by speed per second along its own local axes.
 */
using UnityEngine;

public class TranslateObject : MonoBehaviour
{
    public Vector3 speed;
    void Start()
    {

    }

    void Update()
    {
        transform.Translate(speed * Time.deltaTime);
    }
}
