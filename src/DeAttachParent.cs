using UnityEngine;

public class DeAttachParent : MonoBehaviour
{
    //Once flagged, this gameobject destroys itself after a short delay while missions remain.
    [HideInInspector]
    public bool ParentNull;
    private float timer;
    void Awake()
    {
        ParentNull = false;
        timer = 2.5f;
    }
    void Update()
    {
        if (ParentNull)
        {
            timer -= Time.deltaTime;
            // The flag is cleared and the timer reset as it runs out, so a later ParentNull of true
            // counts down the full delay again.
            if (timer < 0.0f)
            {
                ParentNull = false;
                timer = 2.5f;
                // With no missions left the object is kept.
                if (Variables.currentMissionCount > 0)
                    Destroy(this.gameObject);
            }
        }
    }

}
