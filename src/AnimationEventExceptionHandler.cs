/*
 * Empty receivers for swim-stroke animation events; calling them does nothing.
 */
using UnityEngine;

public class AnimationEventExceptionHandler : MonoBehaviour
{
    public void endSwimStroke()
    {
    }

    public void startSwimStroke()
    {
    }
}
