// Stand-in for the store's billing service: answers unpaid; only a test's own call may make it pay.
using System;
using UnityEngine;

public static class BillingService
{
	/// <summary>Host side: set by a test's own call, the next purchase is paid, once.</summary>
	public static bool PayNext;
	static int orders;

	// Answers (productId, paid, purchase data, signature).
	public static void Purchase(string productId, Action<string, bool, string, string> callback)
	{
		bool paid = PayNext;
		PayNext = false;
		Debug.Log("Billing: " + productId + (paid ? " paid" : " not paid"));
		if (!paid)
		{
			callback(productId, false, "", "");
			return;
		}
		orders++;
		callback(productId, true, "{\"orderId\":\"" + orders + "\",\"productId\":\"" + productId + "\"}", "");
	}

	// Answers the products restored: none.
	public static void Restore(Action<string[]> callback)
	{
		Debug.Log("Billing: nothing to restore");
		callback(new string[0]);
	}
}
