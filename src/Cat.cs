/*
 * Holds one cat's save data, plus a behaviour that swings its object back and forth. Cat records
 * the worn hat, glasses and shoes, with -1 meaning none, and which of each are unlocked.
 * CatRotateScript tweens the rotation to y = 210, then alternates between 150 and 210 every three
 * seconds, each tween's oncomplete callback starting the opposite one.
 */
using System.Collections;
using UnityEngine;

public class Cat
{
    public int catNo { get; set; }
    public int currHat { get; set; }
    public int currGlasses { get; set; }
    public int currShoes { get; set; }
    public bool catUnlocked { get; set; }

    public Cat()
    {
        catNo = 0;
        currHat = -1;
        currGlasses = -1;
        currShoes = -1;

        catUnlocked = false;
    }

    /// <summary>
    /// Sizes set how many items of each kind can be tracked: six hats, five glasses, five shoes.
    /// </summary>
    public bool[] unlockedHats = new bool[6];
    public bool[] unlockedGlasses = new bool[5];
    public bool[] unlockedShoes = new bool[5];
}

public class CatRotateScript : MonoBehaviour
{
    // Use this for initialization
    private Vector3 lowerAngle;
    private Vector3 higherAngle;
    private Hashtable argsLtoH;
    private Hashtable argsHtoL;
    private bool lowToHigh = true;
    private float time = 3;

    private void Start()
    {
        lowerAngle = new Vector3(0, 150, 0);
        higherAngle = new Vector3(0, 210, 0);
        argsLtoH = new Hashtable();
        argsLtoH.Add("time", time);
        argsLtoH.Add("rotation", higherAngle);
        argsLtoH.Add("easetype", iTween.EaseType.linear);
        argsLtoH.Add("oncomplete", "CatRotationComplete");

        argsHtoL = new Hashtable();
        argsHtoL.Add("time", time);
        argsHtoL.Add("rotation", lowerAngle);
        argsHtoL.Add("easetype", iTween.EaseType.linear);
        argsHtoL.Add("oncomplete", "CatRotationComplete");

        iTween.RotateTo(this.gameObject, argsLtoH);
    }

    /// <summary>
    /// lowToHigh records which tween just ended; flipping it before starting the next keeps the
    /// swing alternating.
    /// </summary>
    private void CatRotationComplete()
    {
        {
            if (lowToHigh)
            {
                lowToHigh = false;
                iTween.RotateTo(this.gameObject, argsHtoL);
            }
            else
            {
                lowToHigh = true;
                iTween.RotateTo(this.gameObject, argsLtoH);
            }
        }
    }

    private void Update()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (!Physics.Raycast(ray, out hit))
            return;

        var hitObject = hit.collider.gameObject;

        if (!hitObject.CompareTag("Player"))
        {
            return;
        }
    }
}
