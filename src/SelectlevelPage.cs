using UnityEngine;

public class SelectlevelPage : MonoBehaviour
{
	/// <summary>
	/// The level being played, counted from 1.
	/// </summary>
	public static int CurrentLevel = 1;

	public void OpenPage()
	{
		gameObject.SetActive(true);
	}

	public void ClosePage()
	{
		gameObject.SetActive(false);
	}

	#region ButtonActions
	public void OnLevelClick(int level)
	{
		// Locked, as LevelsButton shows it, while the level is above the unlock count.
		if(PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) < level)
		{
			Debug.Log("Level " + level + " is locked");
			return;
		}
		CurrentLevel = level;
		UIManager.Obj.ShowUpgrade();
	}

	public void OnBackClick()
	{
		UIManager.Obj.ShowMenu();
	}
	#endregion
}
