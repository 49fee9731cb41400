/*
 * Looks up this object's BoxCollider in Start and filters collisions for objects tagged Water.
 */
using UnityEngine;

public class Jet_Ski_Swimmer_Collider_Change : MonoBehaviour
{
    BoxCollider boxCollider;
    void Start()
    {
        boxCollider = GetComponent<BoxCollider>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Water"))
        {

        }
    }
}
