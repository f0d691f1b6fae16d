/*
 * HUD button handlers that register as IngameUI.Obj, swap between two control layouts and pass
 * pause, camera, steering and result clicks to other singletons.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameUI : MonoBehaviour
{



    public static IngameUI Obj;

    public GameObject controls1, controls2;
    void Awake()
    {
        Obj = this;
    }

    public void OpenPage()
    {
        gameObject.SetActive(true);
		controls1.SetActive (false);
		controls2.SetActive (true);
    }

    void PageAnims()
    {



    }

    public void ChangeSteering()
    {
    
		// activeInHierarchy is false while this page is hidden, so a toggle then always switches
		// to controls1.
		if (controls1.activeInHierarchy) {
			controls1.SetActive (false);
			controls2.SetActive (true);
		} else {
			controls1.SetActive (true);
			controls2.SetActive (false);
		}

		RCC_MobileButtons.Obj.ChangeControl();
       
      

    }

	public void ClosePage()
	{
		gameObject.SetActive (false);



	}

	public void ChangeCam()
	{ RCC_Camera.instance.ChangeCamera ();



	}

	public void OnPauseClick ()
	{
           UIManager.Obj.ShowPause();
	}

	public void OncompleteClick ()
	{
		Debug.Log("Code OnGo to levelcomplete or fail Click");

	UIManager.Obj.ShowLevelComplete();
	}

	public void OnfailClick ()
	{
		Debug.Log("Code OnGo to ShowLevelFail or fail Click");

		// The fail button opens the resume page, not the fail page.
		UIManager.Obj.ShowResume ();
	}

    
}
