using UnityEngine;

/// <summary>
/// Coins, level progress and truck unlocks, all kept in PlayerPrefs. BikeUnlock and BikeCost hold
/// one entry a truck, in UpgradePage's order.
/// </summary>
public static class StoreManager
{
	const string LevelsKey = "LevelsUnlocked";
	const string CoinsKey = "Coins";

	public static string[] BikeUnlock = {"Truck1","Truck2","Truck3","Truck4","Truck5"};
	public static int[] BikeCost = {0,5000,10000,20000,40000};

	/// <summary>
	/// Key of the count of unlocked levels. The default is written once, the first time the key
	/// is asked for, so level 1 is open on the first run.
	/// </summary>
	public static string LEVELS_UNLOCK
	{
		get
		{
			if(PlayerPrefs.HasKey(LevelsKey) == false)
			{
				PlayerPrefs.SetInt(LevelsKey,1);
			}
			return LevelsKey;
		}
	}

	public static void ADDCOINS(int coins)
	{
		PlayerPrefs.SetInt(CoinsKey,GET_COINS() + coins);
	}

	public static int GET_COINS()
	{
		return PlayerPrefs.GetInt(CoinsKey);
	}

	/// <summary>
	/// Deducts the coins and answers true only when they suffice; otherwise nothing changes.
	/// </summary>
	public static bool CHECK_AND_DEDUCTCOINS(int coins)
	{
		if(GET_COINS() < coins)
		{
			return false;
		}
		ADDCOINS(-coins);
		return true;
	}
}
