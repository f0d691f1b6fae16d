/*
 * Runs the main menu. Awake reports the menu page to AdManager and publishes itself as Obj.
 * OpenPage activates the page and hides the rate button once a rating is saved. The click handlers
 * open UIManager screens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuPage : MonoBehaviour {
    public static MenuPage Obj;
	// Use this for initialization
    void Awake()
    {
		// Skipped when no AdManager exists, so the menu still opens without it.
		if (AdManager.instance)
			AdManager.instance.RunActions (AdManager.PageType.Menu,1,0);
        Obj = this;
    }

	// achivements info
	public void ShowAch(){
		AdManager.instance.ShowAchievements ();
	}

	// achivements info
	public void ShowLB(){
		AdManager.instance.ShowLeaderBoards ();
	}

    public void OpenPage()
    {
		
        gameObject.SetActive(true);

		// The button is hidden only when the saved "rated" value is exactly "true" and the button
		// is assigned and active.
		if (PlayerPrefs.GetString ("rated") == "true" && ratebtn != null && ratebtn.activeInHierarchy) {
			ratebtn.SetActive (false);
		}
    }

    public void ClosePage()
    {
        gameObject.SetActive(false);
    }

    #region ButtonActions
    
    public void OnPlayClick() {
        UIManager.Obj.ShowLevelSelect();
    }

    public void OnMoreGamesClick()
    {
        UIManager.Obj.ShowMoreGames();
    }    

    public void OnSettingsClick()
    {
        UIManager.Obj.ShowSettings();
    }

    public void OnStoreClick()
    {
        UIManager.Obj.ShowStore();
    }

	public void OnAchivementsClick()
	{
		Debug.Log ("code for Achivement");
	}

	public void OnLeaderboardClick()
	{
		Debug.Log ("code for leader board ");
	}
	public GameObject ratebtn;

	public void OnratebtnClick()
	{
		Debug.Log ("code for leader board ");
	}
    #endregion

	public static bool checkSignIn;
}
