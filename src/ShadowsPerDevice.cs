/*
 * Sets shadows once, in Awake, for the assigned renderers and lights, using the device values in
 * StaticVariables. Without shadow support, or with SystemMemorySize under 1000, casting, receiving
 * and light shadows are all turned off. Otherwise casting is on, receiving is on and lights use
 * hard shadows.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class ShadowsPerDevice : MonoBehaviour
{
		public MeshRenderer[] ObjectsCastingShadows;
		public MeshRenderer[] ObjectsReciveingShadows;
		public Light[] Lights;
		int CastShadowsLength;
		int ReciveShadowsLength;
		int LightsLength;
		// Use this for initialization
		void Awake ()
		{
				// A null array counts as length 0, so its loop below does nothing.
				CastShadowsLength = ObjectsCastingShadows != null ? ObjectsCastingShadows.Length : 0;
				ReciveShadowsLength = ObjectsReciveingShadows != null ? ObjectsReciveingShadows.Length : 0;
				LightsLength = Lights != null ? Lights.Length : 0;
				// For example, supportShadows true with a memory size of 512 still turns shadows
				// off.
				if (!StaticVariables.supportShadows || StaticVariables.SystemMemorySize < 1000) {
						DisableShadows ();
				} else if (StaticVariables.supportShadows || StaticVariables.SystemMemorySize >= 1000) {
						EnableShadows ();
				}
		}
	
		// Update is called once per frame
		void Update ()
		{

		}

		void DisableShadows ()
		{
				for (int i = 0; i < CastShadowsLength; i++) {
						ObjectsCastingShadows [i].shadowCastingMode = ShadowCastingMode.Off;
				}
				for (int i = 0; i < ReciveShadowsLength; i++) {
						ObjectsReciveingShadows [i].receiveShadows = false;
				}
				for (int i = 0; i < LightsLength; i++) {
						Lights [i].shadows = LightShadows.None;

				}
		}

		void EnableShadows ()
		{
				for (int i = 0; i < CastShadowsLength; i++) {
						ObjectsCastingShadows [i].shadowCastingMode = ShadowCastingMode.On;
				}
				for (int i = 0; i < ReciveShadowsLength; i++) {
						ObjectsReciveingShadows [i].receiveShadows = true;
				}
				for (int i = 0; i < LightsLength; i++) {
						Lights [i].shadows = LightShadows.Hard;

				}
		}
}
