using UnityEngine;

/// <summary>
/// Turns off the parent animator while no camera sees this object, and turns it back on when it is
/// seen; the renderer stays on, as a disabled one gets no visibility callbacks.
/// </summary>
public class RendrerPerformanceOptimization : MonoBehaviour {

    MeshRenderer meshRendrer;
    SkinnedMeshRenderer skinMeshRendrer;
    Animator anim;
	// Use this for initialization
	void Awake () {

        // A mesh renderer takes priority; the skinned renderer is used only when none exists.
        if (GetComponent <MeshRenderer>())
        {
            meshRendrer = GetComponent<MeshRenderer>();
        }
        else if (GetComponent <SkinnedMeshRenderer>())
        {
            skinMeshRendrer = GetComponent<SkinnedMeshRenderer>();
        }
        if (GetComponentInParent<Animator>())
        {
            anim = GetComponentInParent<Animator>();
        }
	}
     void OnBecameVisible()
    {
            if (meshRendrer)
            {
                meshRendrer.enabled = true;
            }
            else if (skinMeshRendrer)
            {
                skinMeshRendrer.enabled = true;
            }
                if (anim)
                {
                    anim.enabled = true;
                }
    }
    void OnBecameInvisible()
    {
                if (anim)
                {
                    // The animator is in a parent, so any one off-screen child part stops
                    // animation for the whole object.
                    anim.enabled = false;
                }
    }
    
}
