/*
 * A page whose two methods only show or hide it.
 */
using UnityEngine;

public class TaskPage : MonoBehaviour
{
	public void OpenPage()
	{
		gameObject.SetActive(true);
	}

	public void ClosePage()
	{
		gameObject.SetActive(false);
	}
}
