using UnityEngine;

/// <summary>
/// Holds shared device values; they default to zero and false until set.
/// </summary>
public class StaticVariables : MonoBehaviour
{
		public static int SystemMemorySize;
		public static int videoGraphicsMemorySize;
		public static bool supportShadows;
		public static bool onlyOnce;
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
}
