/*
 * Shows one random entry of Constants.TIPS; the int overload of Range excludes Length, which keeps
 * the index valid.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipLoader : MonoBehaviour
{
    public Text lbl_Tip;
    void Start()
    {
        int rdmTip = Random.Range(0, Constants.TIPS.Length);
        lbl_Tip.text = Constants.TIPS[rdmTip];
    }
}
