using UnityEngine;
using UnityEngine.UI;

public class GearButtons : MonoBehaviour {

	public Image Button;
	/// <summary>
	/// Public fields are serialized by Unity and settable in the Inspector.
	/// </summary>
	public Sprite[] Sprites;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
