/*
 * While startFade is set, pulses the CanvasGroup alpha between roughly 0.2 and 0.8 at 0.8 per
 * second; while it is clear, holds the alpha at 0.
 */
using UnityEngine;

public class FeedPlayerController : MonoBehaviour
{
    CanvasGroup canvas_group;
    bool fadein, fadeout;
    float fadeFactor = 0.8f;
    public bool startFade;
    
    // Use this for initialization
    void Start()
    {
        canvas_group = GetComponent<CanvasGroup>();
        fadein = true;
       
    }

    // Update is called once per frame
    void Update()
    {
        if(startFade){
        // fadeout picks the direction; a full swing from 0.2 to 0.8 takes about 0.75 seconds.
        if (fadeout)
        {
            canvas_group.alpha -= Time.deltaTime * fadeFactor;
            fadein = false;
            if (canvas_group.alpha < 0.2f)
            {
                fadein = true;
                fadeout = false;
            }
        }
        else
        {
            canvas_group.alpha += Time.deltaTime * fadeFactor;
            fadeout = false;
            if (canvas_group.alpha > 0.8f)
            {
                fadeout = true;
                fadein = false;
            }
        }
        }else{
            canvas_group.alpha = 0f;
        }
    }
}
