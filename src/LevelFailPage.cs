using UnityEngine;
using UnityEngine.UI;

public class LevelFailPage : MonoBehaviour
{
	/// <summary>
	/// Why the level failed; IngameManager clears them at each level start.
	/// </summary>
	public static bool isTimeUP, isoutofFuel, isGoodsFallDown;
	public Text Reason;

	public void OpenPage()
	{
		gameObject.SetActive(true);
		if(isTimeUP)
			Reason.text = "TIME UP";
		else if(isoutofFuel)
			Reason.text = "OUT OF FUEL";
		else if(isGoodsFallDown)
			Reason.text = "GOODS FELL DOWN";
		else
			Reason.text = "LEVEL FAILED";
	}

	public void ClosePage()
	{
		gameObject.SetActive(false);
	}

	#region ButtonActions
	// Home and retry do what the pause page's buttons do.
	public void OnHomeClick()
	{
		UIManager.Obj._pausepage.OnHomeClick();
	}

	public void Retry()
	{
		UIManager.Obj._pausepage.Retry();
	}
	#endregion
}
