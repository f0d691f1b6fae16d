/*
 * Shows or hides a loading popup by switching its own GameObject on or off, and is reached through
 * the static Obj set in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loadingpopup : MonoBehaviour {
    public static Loadingpopup Obj;
	// Use this for initialization
    void Awake()
    {
        Obj = this;
    }

    public void OpenPage()
    {
        gameObject.SetActive(true);
    }

    public void ClosePage()
    {
        gameObject.SetActive(false);
    }
}
