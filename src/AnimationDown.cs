/*
 * Slides the object in from y = 1 over two seconds at start, except the description panel, which
 * waits for OpenAnimate; CloseAnimate moves it to y = 3.
 */
using UnityEngine;

public class AnimationDown : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        if (gameObject.name != "AnimalDescriptionPanel")
        {
            OpenAnimate();
        }
    }

    public void OpenAnimate()
    {
        iTween.MoveFrom(gameObject, iTween.Hash("y", 1f, "time", 2f));
    }

    public void CloseAnimate()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 3f, "time", 2f));
    }
}
