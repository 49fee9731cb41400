using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class SelectionMenuButtonHandler : MonoBehaviour {

	public SelectionMenuButtonHandler () {
	}

	void Start () {

        Debug.Log("Restore Start=" + Variables.EnableRestore);
	}

	// Update is called once per frame
	void Update () {

	}


	public void onBtnClick(GameObject sender) {
		if (sender.name.Equals ("btn_Back")) {
			GameObject restorePop = GameObject.FindWithTag("BuyPopup");
			if(restorePop != null)
			{

				Destroy(restorePop);
			}
			UserPrefs.Save ();
			GameManager.Instance.ChangeState (GameManager.SoundState.NONE);
			MenuManager.Instance.SwitchPreviousMenu ();

			Hashtable args = new Hashtable();
			args.Add("time",5);
			args.Add("axis","x");
			args.Add("looktarget",  GameObject.Find ("Position01").transform.position);
			args.Add("position", GameObject.Find ("Position01").transform.position);
			iTween.MoveTo(GameObject.Find("Main Camera"),args);
		} else if (sender.name.Equals ("btn_Play")) {
            if (!UserPrefs.playerUnlockArray[UserPrefs.playerID])
            {
                UserPrefs.playerID = 0;
            }

                GameObject go = GameObject.FindGameObjectWithTag("LevelThankyou");
                if (go != null)
                {
                    Destroy(go);
                }
                Instantiate(Resources.Load("uGUIMenus/SelectionMode"));
        }
        else if (sender.name.Equals("btn_Restore"))
        {

  
#if UNITY_IOS
            Variables.isBtnRestoreSource = true;
            
            StoreManager.Instance.RestoreCompletedTransactions();
            GAManager.Instance.LogDesignEvent("PlayerSelection:Store");
            if (!Variables.RestorePurchases)
            {
                GameObject.Find("NothingtoRestoreImage").GetComponent<Image>().enabled = true;
                GameObject.Find("NothingToRestoreText123").GetComponent<Text>().text = "You dont have anything to restore";
                Invoke("DisbaleIt", 2.0f);
            }
#endif

        }
        else if (sender.name.Equals("btn_Coins"))
        {
            Variables.isCoinReward = true;
            UnityAdsHelper.ShowAd("rewardedVideoZone");

           
        }
	}

    private void DisbaleIt()
    {
        GameObject.Find("NothingToRestoreText123").GetComponent<Text>().text = string.Empty;
        GameObject.Find("NothingtoRestoreImage").GetComponent<Image>().enabled = false;
    }


}
