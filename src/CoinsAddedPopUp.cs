using UnityEngine;
using UnityEngine.UI;

public class CoinsAddedPopUp : MonoBehaviour
{
	public static CoinsAddedPopUp instance;
	public GameObject Panel;
	public Text CoinsText, DescText;

	void Awake()
	{
		// The object stays active so this wakes with the scene; only the panel shows or hides.
		instance = this;
		Panel.SetActive(false);
	}

	public void Open(int coins, AdManager.RewardDescType rewardDescType)
	{
		Panel.SetActive(true);
		CoinsText.text = "+" + coins;
		if(rewardDescType == AdManager.RewardDescType.WatchVideo)
		{
			DescText.text = "Reward for watching a video";
		}
		if(Coinsshow.Obj)
			Coinsshow.Obj.UpdateMyCoins();
	}

	public void OnCloseClick()
	{
		Panel.SetActive(false);
	}
}
