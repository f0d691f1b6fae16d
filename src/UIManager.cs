/*
 * Switches between the game's UI pages from one singleton reachable through the static Obj. Most
 * Show methods first call hideAll, which closes every page, and then open a single page; the Close
 * methods shut one page each. The store is the exception: it opens on top of whatever is showing
 * and hides and restores the upgrade page's 3D view through the isupgradeopen flag. Start decides,
 * from the static isfromingame flag, whether a fresh UI scene opens on the menu or on level
 * select.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
	
	public MenuPage _menupage;
	public LevelFailPage _levelfail;
	public LevelCompletePage _levelcomplete;
	public StorePage _storepage;
	public SettingsPage _settingsPage;
	public PausePage _pausepage;
	public ResumePage _resumepage;
	public  SelectlevelPage _selectlevelpage;
	public UpgradePage _upgradepage;
	public  IngameUI _ingameui;
	public TaskPage _taskpage;
	public Loadingpopup _loadingage;
	public Help _helppage;
	public GameObject Instructions;
	/// <summary>
	/// Set by ShowUpgrade and cleared by CloseUpgrade, which hideAll also calls; ShowStore and
	/// CloseStore read it to know whether a 3D truck view must be hidden and brought back.
	/// </summary>
	public static bool isupgradeopen;
	public static UIManager Obj;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start clears it after one use, so only the
	/// next arrival in the UI scene goes to level select.
	/// </summary>
	public static bool isfromingame = false;
	bool isshowmenudone;
	void Start()
	{
		
		
		// Assigned in Start, not Awake, so until this runs UIManager.Obj still holds whatever it
		// held before, or null.
		Obj = this;
		
		HideInfo();
		if(SceneManager.GetActiveScene().name=="UI")
		{
			Debug.Log (isfromingame+"==isfromingame");
			if(isfromingame==true)
			{
				isfromingame=false;
				ShowLevelSelect();
				
			}
			else
			{
				ShowMenu();
			}

		}
		else
		{
			// Outside the UI scene the canvas is forced to screen-space overlay.
			GetComponent<Canvas>().renderMode=RenderMode.ScreenSpaceOverlay;
		}
	}
	
	/// <summary>
	/// CloseResume is among these calls and sets Time.timeScale to 1, so every Show method that
	/// hides all pages also unfreezes time; the help page and Instructions are left as they are.
	/// </summary>
	void hideAll()
	{
		
		CloseMenu();
		CloseLevelComplete();
		CloseLevelFail();
		CloseLevelSelect();
		ClosePaues();
		CloseResume();
		CloseSettings();
		CloseStore();
		CloseUpgrade();
		CloseIngameUI();
		CloseLoading();
		CloseTask();
		
	}
	public void OnUnlockAllTrucksClick()
	{
	}
	public void OnUnlockAllLevelsClick()
	{
	}
	public void ShowMenu()
	{
		
		if(SceneManager.GetActiveScene().name=="UI")
		{
		}
		else
		{
			isshowmenudone=false;
			// Unity finishes LoadScene on a later frame, so the page calls below still act on the
			// pages of the current scene.
			SceneManager.LoadScene("UI");
		}
		hideAll();
		_menupage.OpenPage();
		if(isshowmenudone==false)
		{
			isshowmenudone=true;
		}
	}
	
	public void CloseMenu()
	{
		_menupage.ClosePage();
	}
	
	public void ShowLevelFail()
	{
		// Once the level is marked complete a late failure cannot replace the result page;
		// ShowLevelComplete guards the other way with IsLevelFail.
		if(IngameManager.IsLevelComplete==false)
		{
			hideAll();
			_levelfail.OpenPage();	
		}
	}
	
	public void CloseLevelFail()
	{
		_levelfail.ClosePage();	
	}
	
	public void ShowLevelComplete()
	{
		if(IngameManager.IsLevelFail==false)
		{
			hideAll();
			_levelcomplete.OpenPage();	
		}
	}
	
	public void CloseLevelComplete()
	{
		_levelcomplete.ClosePage();	
	}
	
	/// <summary>
	/// No hideAll here, so the store overlays the current page.
	/// </summary>
	public void ShowStore()
	{
		if(isupgradeopen==true)
		{
			_upgradepage.closeUpgrde3d();
		}
		_storepage.OpenPage();
	}
	
	public void CloseStore()
	{
		_storepage.ClosePage();
		if(isupgradeopen==true)
		{
			_upgradepage.openUpgrde3d();		
		}
	}
	
	public void ShowSettings()
	{
		
		hideAll();
		_settingsPage.OpenPage();
	}
	
	public void CloseSettings()
	{
		_settingsPage.ClosePage();	
	}
	
	public void ShowPause()
	{
		hideAll();
		_pausepage.OpenPage();
	}
	
	public void ClosePaues()
	{
		_pausepage.ClosePage();
	}
	
	public void ShowResume()
	{
		hideAll();
		_resumepage.OpenPage();
	}
	
	public void CloseResume()
	{
		Time.timeScale = 1;
		_resumepage.ClosePage();
	}
	
	public void ShowLevelSelect()
	{
		
		hideAll();
		_selectlevelpage.OpenPage();
	}
	
	public void CloseLevelSelect()
	{
		_selectlevelpage.ClosePage();	
	}
	
	public void ShowUpgrade()
	{
		
		hideAll();
		isupgradeopen=true;
		_upgradepage.OpenPage();
	}
	
	public void CloseUpgrade()
	{
		isupgradeopen=false;
		_upgradepage.ClosePage();
	}
	
	public void ShowIngame()
	{
		
		hideAll();
		_ingameui.OpenPage();
		// Only level 1 shows the instructions, which ShowInstructions hides again after 4 seconds.
		if(SelectlevelPage.CurrentLevel==1)
		{
			ShowInstructions();
		}
	}
	
	public void CloseIngameUI()
	{	
		_ingameui.ClosePage();
	}
	
	public void ShowTask()
	{
		hideAll();
		_taskpage.OpenPage();
	}
	
	public void CloseTask()
	{
		_taskpage.ClosePage();
	}
	
	public void ShowLoading()
	{
		hideAll();
		_loadingage.OpenPage();	
	}
	
	public void CloseLoading()
	{	
		_loadingage.ClosePage();
	}
	
	public void HideHelp()
	{
		_helppage.Close();
	}
	public void ShowInstructions()
	{
		Instructions.SetActive(true);
		// Invoke looks the method up by name, so renaming HideInfo silently stops the auto-hide.
		Invoke("HideInfo",4);
	}
	void HideInfo()
	{
		Instructions.SetActive(false);
	}
	public void ShowMoreGames()
	{
		AdManager.instance.ShowMoreGames();
	}
	void Update()
	{
	}
	
}
