using UnityEngine;

public class CheckCollision : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        // Logs each collided object's name at error level.
        Debug.LogError(collisionInfo.gameObject.name);
    }
}
