/*
 * Keeps the menu cats' glasses and the saved data in step. Start caches each cat model and resizes
 * the rope through the back button's SelectionMenuHandler. onToggleClicked then stores the chosen
 * glasses on the first three cats, swaps the models, refreshes the buy labels and saves.
 */
using UnityEngine;

public class GlassesToggleController : MonoBehaviour {
    GameObject[] cats;
    int preGlasses = -1;

    SelectionMenuHandler handler;
    // Use this for initialization
    void Start () {

        GameObject menuMermaids = GameObject.Find("MenuMermaids");
        cats = new GameObject[Variables.totalCats];
        handler = GameObject.Find("btn_Back").GetComponent<SelectionMenuHandler>();
       
        for (int i = 0; i < Variables.totalCats; i++)
        {
            // Cat i is taken as child i of MenuMermaids, matching the order of UserPrefs.catData.
            cats[i] = menuMermaids.transform.GetChild(i).gameObject;
            preGlasses = UserPrefs.catData[i].currGlasses;
        }
        handler.updateRope();
     
    }

    // Update is called once per frame
    void Update () {
    

    }

    public void onToggleClicked(int currGlasses)
    {
        // This is read before the loop overwrites it, so every cat hides what the active player
        // wore before this click.
        preGlasses = UserPrefs.catData[UserPrefs.playerID].currGlasses;
        for (int i=0; i<3; i++)
        {
            UserPrefs.catData[i].currGlasses = currGlasses;
            cats[i].GetComponent<CuteCatOutfitController>().hideGlasses(preGlasses);
            cats[i].GetComponent<CuteCatOutfitController>().showGlasses(i);
        }
         handler.UpdateBuyLabels();
        if (!Variables.isGlassesOn)
            Variables.isGlassesOn = true;
        UserPrefs.Save();


    }
}
