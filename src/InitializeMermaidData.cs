/*
 * Builds the default cat list in Awake when UserPrefs.catData is still null; a list that already
 * exists is left untouched.
 */
using UnityEngine;
using System.Collections.Generic;

public class InitializeMermaidData : MonoBehaviour {
 
    private void Awake()
    {
       
       
        if (UserPrefs.catData == null)
        {
            InitailizeCats();
        }

    }

    void InitailizeCats()
	{
                         UserPrefs.catData = new List<Cat>();
                         // Creates Variables.totalCats cats numbered from 0, and only cat 0 is
                         // explicitly unlocked.
                         for (int i=0; i<Variables.totalCats; i++)
                         {
                             Cat cat = new Cat();
                             cat.catNo = i;
                             if (i==0)
                             {
                                 cat.catUnlocked = true;
                             }
                            
                             UserPrefs.catData.Add(cat);
                         }
    }
}
