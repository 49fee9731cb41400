/*
 * On the first run through this Start, records system memory, graphics memory and shadow support
 * in StaticVariables, then picks quality level 0 for devices with at most 1000 MB of system memory
 * and level 1 otherwise.
 */
using UnityEngine;

public class DeviceSpecificationCheck : MonoBehaviour
{

    int MemorySize = 1000;

    void Start()
    {


        // The static flag keeps later scene loads from measuring again or resetting quality.
        if (!StaticVariables.onlyOnce)
        {
            StaticVariables.SystemMemorySize = SystemInfo.systemMemorySize;
            StaticVariables.videoGraphicsMemorySize = SystemInfo.graphicsMemorySize;
            StaticVariables.supportShadows = SystemInfo.supportsShadows;
            

            if (StaticVariables.SystemMemorySize <= MemorySize)
            {

                QualitySettings.SetQualityLevel(0, true);

            }
            else
            {
                QualitySettings.SetQualityLevel(1, true);
            }
            StaticVariables.onlyOnce = true;

        }

    }

    // Update is called once per frame
    void Update()
    {


    }




}
