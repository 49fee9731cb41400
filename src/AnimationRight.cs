using UnityEngine;

public class AnimationRight : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        // Moves to x 0.65 over two seconds on start; the other axes stay put.
        iTween.MoveTo(gameObject, iTween.Hash("x", 0.65f, "time", 2f));
    }
}
