/*
 * A page that only shows or hides itself; back returns to the menu.
 */
using UnityEngine;

public class SettingsPage : MonoBehaviour
{
	public void OpenPage()
	{
		gameObject.SetActive(true);
	}

	public void ClosePage()
	{
		gameObject.SetActive(false);
	}

	public void OnBackClick()
	{
		UIManager.Obj.ShowMenu();
	}
}
