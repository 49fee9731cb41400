/*
 * Applies a hair choice to the menu cats. Start caches the cat models in child order and resizes
 * the rope. onToggleClicked stores the choice in each cat's currShoes, redraws the hair, refreshes
 * the buy labels, sets the shoes flag and saves.
 */
using UnityEngine;

public class HairToggleController : MonoBehaviour {
    GameObject[] cats;
    int preHair;

    SelectionMenuHandler handler;

    // Use this for initialization
    void Start () {

        GameObject menuMermaids = GameObject.Find("MenuMermaids");
        cats = new GameObject[Variables.totalCats];
        handler = GameObject.Find("btn_Back").GetComponent<SelectionMenuHandler>();

        for (int i = 0; i < Variables.totalCats; i++)
        {
            cats[i] = menuMermaids.transform.GetChild(i).gameObject;
            preHair = UserPrefs.catData[i].currShoes;
        }
		//fix rope sizes
        handler.updateRope();
    }
	
	// Update is called once per frame
	void Update () {
     

    }

    public void onToggleClicked(int currHair)
    {
        preHair = UserPrefs.catData[UserPrefs.playerID].currShoes;
        for (int i=0; i<3; i++)
        {
            UserPrefs.catData[i].currShoes = currHair;
            // Unlike the glasses and hat toggles, nothing is hidden first; showHair gets the cat
            // index.
            cats[i].GetComponent<CuteCatOutfitController>().showHair(i);
        }
        handler.UpdateBuyLabels();
        if (!Variables.isShoesOn)
            Variables.isShoesOn = true;

        UserPrefs.Save();

     
    }
}
