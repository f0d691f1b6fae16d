using UnityEngine;
using UnityEngine.Purchasing;

public class InAppController : MonoBehaviour
{
	public static InAppController instance;

	/// <summary>
	/// Store product ids; CallbacksController.InAppCallBacks grants each by its place in these lists.
	/// </summary>
	public string[] ConsumableProducts = {"coins_50000","coins_150000"};
	public string[] NonConsumableProducts = {"no_ads","unlock_all_levels","unlock_all_trucks","unlock_levels_and_trucks","unlock_levels","unlock_trucks"};

	void Awake()
	{
		instance = this;
	}

	public void BuyProductID(string productId)
	{
		// Only a purchase that billing answers as paid is granted.
		if(Billing.Purchase(productId))
		{
			CallbacksController.instance.InAppCallBacks(productId);
		}
	}
}
