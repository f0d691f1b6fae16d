using UnityEngine;

public class LevelsButton : MonoBehaviour {
	public GameObject Lock;
	public int LevelNum;
	// Use this for initialization
	void Start () {
		Lock = transform.Find ("lock").gameObject;
		// A level stays locked while its number exceeds the unlock count. This needs a child named
		// "lock".
		if (PlayerPrefs.GetInt (StoreManager.LEVELS_UNLOCK) < LevelNum) {
			Lock.SetActive (true);
		} else {
			Lock.SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
