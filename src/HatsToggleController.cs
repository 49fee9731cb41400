/*
 * Applies a hat choice to the menu cats in the same way the glasses toggle does. Start caches the
 * models and resizes the rope, and onToggleClicked writes currHat to the cats, swaps the hat and
 * saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class HatsToggleController : MonoBehaviour {
    GameObject[] cats;
    SelectionMenuHandler handler;
    int preHat=-1;
    // Use this for initialization
    void Start () {

        GameObject menuMermaids = GameObject.Find("MenuMermaids");
        cats = new GameObject[Variables.totalCats];
        handler = GameObject.Find("btn_Back").GetComponent<SelectionMenuHandler>();
      
        for (int i = 0; i < Variables.totalCats; i++)
        {
            cats[i] = menuMermaids.transform.GetChild(i).gameObject;
            preHat = UserPrefs.catData[i].currHat;
        }
        //fix rope sizes
        handler.updateRope();
    }
	
	// Update is called once per frame
	void Update () {

     
    }

    public void onToggleClicked(int currHat)
    {
        // Taken from the active player's cat before the loop changes it, so hideHat removes the
        // previously worn hat.
        preHat =  UserPrefs.catData[UserPrefs.playerID].currHat;
        for (int i=0; i<3; i++)
        {
            UserPrefs.catData[i].currHat = currHat;
            cats[i].GetComponent<CuteCatOutfitController>().hideHat(preHat);
            cats[i].GetComponent<CuteCatOutfitController>().showHat(i);
        }
        handler.UpdateBuyLabels();
        if (!Variables.isHatOn)
            Variables.isHatOn = true;
        // Saving comes last, after every cat, the labels and the flag are updated.
        UserPrefs.Save();
    }
}
