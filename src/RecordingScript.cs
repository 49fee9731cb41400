/*
 * Tracks a one-way recording state: OnReadyForRecording(true) allows recording, and clicks move it
 * from idle to recording to stopped; no flag is ever cleared.
 */
using UnityEngine;


public class RecordingScript : MonoBehaviour {

    private bool recording;
    private bool stopped;
    private bool canRecord;

    // Use this for initialization
    void Start () {
    }

    public void OnReadyForRecording(bool enabled)
    {
        if (enabled)
        {
            canRecord = true;	
        }
    }
	
    /// <summary>
    /// The first click while allowed starts recording; any later click sets stopped once.
    /// </summary>
    public void recordingClicked()
    {
        if (!recording)
        {
            if (canRecord)
            {
                recording = true;
            }
        }
        else
        {
            if (!stopped)
            {
                stopped = true;
            }
        }
    }
}
