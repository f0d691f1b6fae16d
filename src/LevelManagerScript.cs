using UnityEngine;

public class LevelManagerScript : MonoBehaviour
{
	public static LevelManagerScript Instance;
	/// <summary>
	/// The score shown for each level, from level 1 to 15.
	/// </summary>
	public int[] LevelReward = {1000,1500,2000,2500,3000,3500,4000,4500,5000,5500,6000,6500,7000,7500,8000};
	/// <summary>
	/// One a truck, in UpgradePage's order.
	/// </summary>
	public GameObject[] Trucks;
	public GameObject _goPlayerCar;

	void Awake()
	{
		Instance = this;
		// Only the truck chosen on the truck page drives.
		for(int a = 0; a < Trucks.Length; a++)
		{
			Trucks[a].SetActive(a == UpgradePage.CurrentTruck);
		}
		_goPlayerCar = Trucks[UpgradePage.CurrentTruck];
	}
}
