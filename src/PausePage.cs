/*
 * Shows a pause screen that freezes game time while open and restores normal speed before resuming
 * or loading a scene. Other screens are reached through UIManager.Obj.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PausePage : MonoBehaviour {
	public static PausePage Obj;



	void Awake () {
		// Obj points to the last instance to wake, and waking pauses the game at once.
		Obj = this;
		OpenPage();
	}

	public void OpenPage(){
		gameObject.SetActive(true);
		Time.timeScale = 0f;
	}

	public void ClosePage(){
		Time.timeScale = 1f;
		gameObject.SetActive(false);
	}

	public void OnHomeClick(){
		// Time.timeScale carries over between scene loads, so it is reset here to keep the loaded
		// scene from starting frozen.
		Time.timeScale = 1f;
		Application.LoadLevel("UI");
	}
	
	public void Retry()		{
		Time.timeScale = 1f;
		SceneManager.LoadScene(Application.loadedLevelName);
	}
	
	public void OnMoreGamesClick(){
		UIManager.Obj.ShowMoreGames();
	}
	
	public void OnBackClick(){
		Time.timeScale = 1f;
		UIManager.Obj.ShowIngame();
	}
	
	public void OnNoadsClick(){
	}
	
	public void OnStoreClick(){
		UIManager.Obj.ShowStore();
	}
	
	public void OnSoundClick(){
		Debug.Log("Code for OnSoundClick :::");
	}	
}
