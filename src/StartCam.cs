using UnityEngine;

public class StartCam : MonoBehaviour
{
	public static StartCam Obj;
	public GameObject FollowCam;

	void Awake()
	{
		Obj = this;
	}

	public void MoveCam()
	{
		// The opening view ends and the follow camera takes over.
		FollowCam.SetActive(true);
		gameObject.SetActive(false);
	}
}
