/*
 * Wraps the GA analytics API for business, design and error events. Each method returns without
 * sending anything when UserPrefs.isAmazonBuild is set, and otherwise passes its arguments
 * straight through.
 */
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LogBusinessEvent(string eventName,string currency,int price){
		if (UserPrefs.isAmazonBuild) {
						return;
				} else {
						GA.API.Business.NewEvent (eventName, currency, price);
				}
	}

	public void LogDesignEvent(string eventName){
		if (UserPrefs.isAmazonBuild) {
						return;
				} else {
						GA.API.Design.NewEvent(eventName);
				}
	}

	public void LogErrorEvent(GA_Error.SeverityType serverityType,string error){
		if (UserPrefs.isAmazonBuild) {
						return;
				} else {
						GA.API.Error.NewEvent(serverityType,error);
				}
	}

}
