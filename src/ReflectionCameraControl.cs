/*
 * Inverts the backface winding while this camera renders and restores it after each render and on
 * destroy. After each render it also points the camera back at MirrorReflection's shared
 * reflection texture.
 */
using UnityEngine;

public class ReflectionCameraControl : MonoBehaviour
{
    private void OnPreRender()
    {
        GL.SetRevertBackfacing(true);
    }
    private void OnPostRender()
    {
        GetComponent<Camera>().targetTexture = MirrorReflection.m_ReflectionTexture;
        GL.SetRevertBackfacing(false);
    }
    private void OnDestroy()
    {
        GL.SetRevertBackfacing(false);
    }
}
