using UnityEngine;

public class AdsShowMethod : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        // The first run only bumps the counter, so no ad shows on that pass; every later run shows
        // one.
        if (Constants.AdsCounter == 0)
        {
            Constants.AdsCounter++;
        }
        else
        {
            AdsManager.Instance.ShowMopubAdOnLevelEnd();
            
            Invoke("RequestForLoadAds",5.0f);
        }
    }

    private void RequestForLoadAds()
    {
        AdsManager.Instance.DisplayAd();
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
