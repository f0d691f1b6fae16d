/*
 * Turns ad rewards and in-app purchases into game rewards. An ad layer reports a finished video to
 * VideoRewardCallback, which reads the reward type and coin amount from the shared AdManager
 * instance. Store purchases arrive at InAppCallBacks as a product ID, which is matched against
 * product lists held by InAppController. Rewards are applied through StoreManager coins and
 * PlayerPrefs keys, and AddCoins may also show a popup. Other scripts reach this component through
 * the static instance set in Awake.
 */
using UnityEngine;



public class CallbacksController : MonoBehaviour {



    /// <summary>
    /// Holds whichever component ran Awake most recently; it is null until then, so callers must
    /// not use it before this object has awoken.
    /// </summary>
    public static CallbacksController instance;



    void Awake() {

        instance = this;

    }



    // Video Reward CallBack...!

    public void VideoRewardCallback(bool isRewarded)

    {

        // A false flag grants nothing and skips the switch entirely.
        if (isRewarded)

            switch (AdManager.instance.VideoRewardType)

            {

                case AdManager.RewardType.Coins:

                    Debug.Log("------ Give coins as reward");

                    // Passing RewardType.Coins makes AddCoins open the coins popup as well,
                    // because only WatchVideo and WatchVideoAgain skip it.
                    AddCoins(AdManager.instance.VideoRewardCoins, AdManager.RewardDescType.WatchVideo, AdManager.RewardType.Coins);

                    break;

                case AdManager.RewardType.DoubleCoins:

                    Debug.Log("----- Give Double coins as reward");

                    break;

                case AdManager.RewardType.Resume:

                    Debug.Log("----- Resume Game play");

                    break;

            }

    }



    // Purchase CallBack...

    public void InAppCallBacks(string productID)

    {

        // Matching ignores case. The consumable chain and the non-consumable chain below are
        // separate if chains, so each ID is tested against both, and each chain applies only its
        // first match. Indexes 0 to 1 here and 0 to 5 below need the arrays to have that many
        // entries.
        if (productID.Equals(InAppController.instance.ConsumableProducts[0], System.StringComparison.OrdinalIgnoreCase))

        {

            Debug.Log("Purchase Success product ID=" + productID);

            StoreManager.ADDCOINS(50000);

        }



        else if (productID.Equals(InAppController.instance.ConsumableProducts[1], System.StringComparison.OrdinalIgnoreCase))

        {

            Debug.Log("Purchase Success product ID=" + productID);

            StoreManager.ADDCOINS(150000);

        }

        // NoAds Products...!

        if (productID.Equals(InAppController.instance.NonConsumableProducts[0], System.StringComparison.OrdinalIgnoreCase))

        {

            Debug.Log("Purchase Success product ID=" + productID);

            // Saved as the text "true" under the key NoAds, so any reader must compare against
            // that exact string.
            PlayerPrefs.SetString("NoAds", "true");

        }



        else if (productID.Equals(InAppController.instance.NonConsumableProducts[1], System.StringComparison.OrdinalIgnoreCase))

        {

            Debug.Log("Purchase Success product ID=" + productID);

            // Sets the unlocked level count to 15 outright instead of adding to it, so buying
            // again still leaves 15.
            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 15);

        }

        // Unlock Cars Onley...!

        else if (productID.Equals(InAppController.instance.NonConsumableProducts[2], System.StringComparison.OrdinalIgnoreCase))

        {

            Debug.Log("Purchase Success product ID=" + productID);

            // Writes the value Unlock under every key listed in StoreManager.BikeUnlock.
            for (int i = 0; i < StoreManager.BikeUnlock.Length; i++)

                PlayerPrefs.SetString(StoreManager.BikeUnlock[i], "Unlock");

        }

        // Levels + Cars...!

        else if (productID.Equals(InAppController.instance.NonConsumableProducts[3], System.StringComparison.OrdinalIgnoreCase))

        {

            Debug.Log("Purchase Success product ID=" + productID);

            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 15);



            for (int i = 0; i < StoreManager.BikeUnlock.Length; i++)

                PlayerPrefs.SetString(StoreManager.BikeUnlock[i], "Unlock");

        }

        // Unlock Levels Onley...

        else if (productID.Equals(InAppController.instance.NonConsumableProducts[4], System.StringComparison.OrdinalIgnoreCase))

        {

            Debug.Log("Purchase Success product ID=" + productID);

            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 15);

        }

        else if (productID.Equals(InAppController.instance.NonConsumableProducts[5], System.StringComparison.OrdinalIgnoreCase))

        {

            Debug.Log("Purchase Success product ID=" + productID);

            for (int i = 0; i < StoreManager.BikeUnlock.Length; i++)

                PlayerPrefs.SetString(StoreManager.BikeUnlock[i], "Unlock");

        }

    }

    public void AddCoins ( int coins, AdManager.RewardDescType rewardDescType = AdManager.RewardDescType.WatchVideo, AdManager.RewardType rewardType = AdManager.RewardType.Coins) {

        StoreManager.ADDCOINS ( coins );



        // Coins are always added first. For example, 50 coins with RewardType.Coins adds 50 and
        // opens the popup, while WatchVideo adds 50 with no popup.
        if ( rewardType != AdManager.RewardType.WatchVideoAgain && rewardType != AdManager.RewardType.WatchVideo)

        {

            CoinsAddedPopUp.instance.Open ( coins, rewardDescType );

        }

        

    }

}
