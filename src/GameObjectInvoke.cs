using UnityEngine;

public class GameObjectInvoke : MonoBehaviour 
{
    #region Gameobjects
    /// <summary>
    /// None of these methods is called here; they look meant to be triggered by name, and each one
    /// only switches its objects on.
    /// </summary>
    public GameObject DynamicObjects1;          //Card Game 2 under the tree
    public GameObject DynamicObjects2;          //Fire Animation in smoking store
    public GameObject BreakableObjects;
    public GameObject NavMesh1;             //Before Enabling NavMesh in Front of Smoking Zone
    public GameObject NavMesh2;             //Enabling NavMesh Near Smoking Shop
    public GameObject[] AIRig;
    #endregion

    #region Unity Functions
    void Start () 
	{

	}

    //Enabling AIRig
    void AIRigEnabled()
    {
        // Any null entry in AIRig throws and stops the remaining rigs from being enabled.
        for (int i = 0; i < AIRig.Length; i++)
        {
            AIRig[i].SetActive(true);
        }
    }

    //Enabling NavMesh1
    void NavMesh1Enabled()
    {   
        NavMesh1.SetActive(true);   
    }

    //Enabling NavMesh2
    void NavMesh2Enabled()
    {
        NavMesh2.SetActive(true);
    }

    //Spawning GameObject
    void DynamicObjects1Func()
    {
        DynamicObjects1.SetActive(true);
    }

    void DynamicObjects2Func()
    {
        DynamicObjects2.SetActive(true);
    }

    void BreakableObjectsFunc()
    {
        BreakableObjects.SetActive(true);
    }

    void Update () 
	{

	}
    #endregion
}
