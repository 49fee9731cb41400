/*
 * When a Player enters the trigger, opens a popup asking the player to find the item named by the
 * part of this object's name before Silhoutte.
 */
using UnityEngine;

public class SilhoutteController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag.Equals("Player"))
		{
			GameObject go=(GameObject)Instantiate(Resources.Load("uGUIMenus/DecorateHomePopup"));
			// The name must contain Silhoutte; for example, "lampSilhoutte" yields "lamp", shown
			// as "Lamp".
			string s=(this.name).Remove(this.name.IndexOf("Silhoutte"));
			go.transform.FindChild("Panel/lbl_congratulations").GetComponent<UnityEngine.UI.Text>().text="Find \n"+s.Substring(0,1).ToUpper()+s.Substring(1)+"\n in the \nworld to unlock";
		}
	}
}
