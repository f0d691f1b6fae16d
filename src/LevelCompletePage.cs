/*
 * Shows the level-complete screen. OpenPage activates it and runs PageAnims, which raises the
 * saved unlock count, fills the score and coin texts, adds the earned coins to the store and
 * refreshes the coin displays. The buttons pass navigation to UIManager or reload the UI scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelCompletePage : MonoBehaviour {

    public static LevelCompletePage Obj;
	public GameObject unlockalllevelsbtn;
	public Text LevelScore, CoinsEarned, TotalCoins;
	private int _totalamount;

	void Awake()
	{
		Obj = this;

		if (AdManager.instance)
			AdManager.instance.RunActions (AdManager.PageType.LC, PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK), 0);
	}

	public void WatchVideo(){
		
	}

	public void Share(){
		
	}

	private void ShowAd(){
    
	}

	public void OpenPage() {
		gameObject.SetActive (true);
		PageAnims ();
    }

	void PageAnims()
	{	
		
		// Only finishing the highest unlocked level raises the count: with 3 unlocked, finishing
		// level 3 gives 4, while replaying level 2 changes nothing.
		if (SelectlevelPage.CurrentLevel >= PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK)) {
			PlayerPrefs.SetInt (StoreManager.LEVELS_UNLOCK, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) + 1);

		}
			
		LevelScore.text = LevelManagerScript.Instance.LevelReward [SelectlevelPage.CurrentLevel - 1].ToString ();
		// For example, goodsIndex 2, level 3 and a fine of 200 give 3 * 500 * 3 - 200 = 4300.
		_totalamount = (MoveCrane.goodsIndex+1) * 500 * SelectlevelPage.CurrentLevel - IngameManager.FineAmount;
		CoinsEarned.text = _totalamount.ToString();

		StoreManager.ADDCOINS (_totalamount);

		if(Coinsshow.Obj)
			Coinsshow.Obj.UpdateMyCoins ();

		// Runs after ADDCOINS so the total already includes this level's coins.
		CheckAndUpdateCoins ();

		if (PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK) >= 10 && unlockalllevelsbtn.activeInHierarchy)
			unlockalllevelsbtn.SetActive (false);
				
	}

	void CheckAndUpdateCoins()
	{
		TotalCoins.text = StoreManager.GET_COINS ().ToString();
	}

	public void ClosePage() {
		gameObject.SetActive (false);
    }

	#region ButtonActions
	public void OnHomeClick(){
		UIManager.Obj.ShowMenu ();
	}

	public void OnNextClick(){
		// The flag is static, so its value is still set after the scene load.
		UIManager.isfromingame = true;
		SceneManager.LoadScene ("UI");
	}

	public void OnMoreGamesClick(){
		UIManager.Obj.ShowMoreGames ();
	}

	public void OnStoreClick(){
		UIManager.Obj.ShowStore ();
	}

	public void OnUnlockAllLevelsClick(){
	}

	public void OnShareClick(){
    }

	public void OnDoubleMyCoinsClick(){
	}
	#endregion
}
