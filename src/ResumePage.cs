/*
 * Shows a resume prompt offering either a free resume or video and in-app options, based on a
 * stored purchase flag; free and video resumes add a life and return to play, while closing shows
 * level failure.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
public class ResumePage : MonoBehaviour
{
	public static ResumePage Obj;
	public GameObject watchvideo;
	public GameObject freeresume;
	public GameObject inappresume;


	// Use this for initialization
	void Awake ()
	{
		// Set before OpenPage so other scripts can reach this page through Obj.
		Obj = this;
		OpenPage ();
	}



	public void OpenPage ()
	{
		this.gameObject.SetActive (true);

		// Only the exact string "true" counts; any other stored value or an unset key shows the
		// video and in-app options.
		if (PlayerPrefs.GetString ("freeResumesPurchased") == "true") {
			inappresume.SetActive (false);
			watchvideo.SetActive (false);
			freeresume.SetActive (true);
		} else {
			inappresume.SetActive (true);
			watchvideo.SetActive (true);
			freeresume.SetActive (false);
		}

	}

	public void ClosePage ()
	{
		this.gameObject.SetActive (false);
	}


	public void OnResumeInAppClick ()
	{
	}

	public void onVideoSucess ()
	{
		IngameManager.Instance.addlife ();
		UIManager.Obj.ShowIngame ();
	}

	public void OnCloseClick ()
	{
		UIManager.Obj.ShowLevelFail ();
	}

	public void OnFreeResumeClick ()
	{
		IngameManager.Instance.addlife ();
		UIManager.Obj.ShowIngame ();
	}
}
