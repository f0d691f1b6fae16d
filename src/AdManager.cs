using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Ads, the game services and purchases, made once and kept across scenes.
/// </summary>
public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	public enum PageType {Menu, Upgrade, InGame, LC}
	public enum RewardType {Coins, DoubleCoins, Resume, WatchVideo, WatchVideoAgain}
	public enum RewardDescType {WatchVideo}

	/// <summary>
	/// What the next rewarded video grants; CallbacksController reads both when the video ends.
	/// </summary>
	public RewardType VideoRewardType = RewardType.Coins;
	public int VideoRewardCoins = 500;
	public string MoreGamesURL = "YOUR_MORE_GAMES_URL";

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void RunActions(PageType page, int level, int x)
	{
		// Only the exact text "true", as InAppCallBacks stores it, stops the ads.
		if(PlayerPrefs.GetString("NoAds") != "true")
		{
			Advertisement.Show(page.ToString());
		}
	}

	public void ShowMoreGames()
	{
		Application.OpenURL(MoreGamesURL);
	}

	public void ShowAchievements()
	{
		Social.ShowAchievementsUI();
	}

	public void ShowLeaderBoards()
	{
		Social.ShowLeaderboardUI(GPGSIds.leaderboard_high_score);
	}

	public void BuyItem(int index, bool nonConsumable, GameObject x)
	{
		InAppController inApp = InAppController.instance;
		inApp.BuyProductID(nonConsumable ? inApp.NonConsumableProducts[index] : inApp.ConsumableProducts[index]);
	}
}
