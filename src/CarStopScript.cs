/*
 * Pauses the parent CarMove while a Player- or Enemy-tagged collider is inside this trigger, and
 * releases it on exit. The exit of either tag clears StopCar, even if another tagged collider is
 * still inside.
 */
using UnityEngine;
public class CarStopScript : MonoBehaviour
{
    CarMove obj;
    void Start()
    {
        obj = GetComponentInParent<CarMove>();
    }

    void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("Player"))
        {
            obj.StopCar = true;
        }
        if (collide.CompareTag("Enemy"))
        {
            obj.StopCar = true;
        }
    }

    void OnTriggerExit(Collider collide)
    {
        if (collide.CompareTag("Player"))
        {
            obj.StopCar = false;
        }
        if (collide.CompareTag("Enemy"))
        {
            obj.StopCar = false;
        }
    }

}
