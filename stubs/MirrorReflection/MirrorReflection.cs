// Stand-in for the mirror-reflection effect script: holds the shared reflection texture; renders nothing.
using UnityEngine;

public class MirrorReflection : MonoBehaviour
{
	public static RenderTexture m_ReflectionTexture;
}
