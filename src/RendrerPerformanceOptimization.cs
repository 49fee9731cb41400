using UnityEngine;

/// <summary>
/// Turns off the renderer and parent animator while no camera sees this object, and turns them back
/// on when it is seen.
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
     /// <summary>
     /// Unity still sends visibility callbacks for a disabled renderer, so it can be re-enabled
     /// here.
     /// </summary>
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
        if (meshRendrer)
            {
                meshRendrer.enabled = false;
            }
            else if (skinMeshRendrer)
            {
                skinMeshRendrer.enabled = false;
            }
                if (anim)
                {
                    // The animator is in a parent, so any one off-screen child part stops
                    // animation for the whole object.
                    anim.enabled = false;
                }
    }
    
}
