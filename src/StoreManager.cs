using UnityEngine;

/// <summary>
/// Buys and restores the store's products through the billing service; its answer goes to the
/// GameManager, which grants a paid product.
/// </summary>
public class StoreManager : SingeltonBase<StoreManager>
{
	public void PurchasePackage(string package)
	{
		Debug.Log("Store: purchase " + package);
		BillingService.Purchase(package, OnPurchaseResult);
	}

	void OnPurchaseResult(string package, bool result, string purchaseData, string signature)
	{
		SingeltonBase<GameManager>.Instance.PurchaseProductResult(package, result, purchaseData, signature);
	}

	public void RestoreCompletedTransactions()
	{
		Debug.Log("Store: restore");
		BillingService.Restore(OnRestored);
	}

	// Each product the service gives back is granted again as a paid purchase.
	void OnRestored(string[] packages)
	{
		Variables.RestorePurchases = packages.Length > 0;
		foreach (string package in packages)
		{
			SingeltonBase<GameManager>.Instance.PurchaseProductResult(package, true, "", "");
		}
	}
}
