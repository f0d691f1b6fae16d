/*
 * Shows the saved coin count, set on waking and again whenever another script calls UpdateMyCoins.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coinsshow : MonoBehaviour
{
	public static Coinsshow Obj;
	public Text CoinsText;

	void Awake()
	{
		Obj = this;
		UpdateMyCoins();
	}

	public void UpdateMyCoins()
	{
		CoinsText.text = StoreManager.GET_COINS().ToString();
	}
}
