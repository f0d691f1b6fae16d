/*
 * Shows one truck at a time from Trucks, stepping through them in a loop with next and previous.
 * The selected index incval is mirrored into the static CurrentTruck. For that index it reads the
 * unlock state from PlayerPrefs, under the key names in StoreManager.BikeUnlock, and shows either
 * the Play button or the Buy button with a price. Buying deducts coins through StoreManager and
 * saves "Unlock" under that key; Go loads the gameplay scene only for an unlocked truck. Trucks,
 * BikeUnlock, BikeCost and unlockBikes are all indexed by the same truck number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UpgradePage : MonoBehaviour
{

	/// <summary>
	/// Static, so the selection survives the scene load in OnGoClick; OpenPage resets it to 0.
	/// </summary>
	public static int CurrentTruck=0;
	public static UpgradePage Obj;
	public GameObject[] Trucks;
	public Button nextbtn;
	public Button prevbtn;
	public GameObject PlayBtn;
	public GameObject buybtn;
	public GameObject UnlockAllTrucksBtn;
	public GameObject upgrade3d;
	int CheckUnlockTruckCount;
	static int PageOpenCount;
	public GameObject UnlockTrucksPopup;
	
	public Image enginepower;
	public Image gear;
	public Image axel;
	public Image torque;
	public Text BikeCost;
	
	void Awake(){
		Obj = this;
		// Upgrade-page ad actions run only when an AdManager exists, passing the stored
		// LEVELS_UNLOCK value, which is 0 if the key was never saved.
		if(AdManager.instance)
		{
			AdManager.instance.RunActions(AdManager.PageType.Upgrade,PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK),0);
		}
	}
	
	
	
	void Start(){
		BikeCost.text = string.Empty;
		CheckUnlockTruckCount = 0;
		CheckBikeStatus();
	}
	
	public void OpenPage()
	{
		
		openUpgrde3d();
		gameObject.SetActive(true);
		UnlockTrucksPopup.SetActive(false);
		PageOpenCount++;
		// incval must be reset before CheckBikeStatus so that the buttons, price and spec bars
		// describe truck 0, the one showTruck(0) displays.
		incval=0;
		CurrentTruck=0;
		CheckBikeStatus();
		showTruck(0);
		
	}
	
	void showTruck(int st)
	{
		for(int a=0;a<Trucks.Length;a++)
		{
			Trucks[a].gameObject.SetActive(false);
		}
		// st must be a valid index into Trucks; every caller keeps it within 0..Length-1.
		Trucks[st].gameObject.SetActive(true);
	}
	
	public void ClosePage()
	{
		closeUpgrde3d();
		gameObject.SetActive(false);
	}
	public void closeUpgrde3d()
	{
		if(upgrade3d!=null)
		{	
			upgrade3d.SetActive(false);	
		}
		
	}
	public void WatchForCoins()
	{
	}
	public void openUpgrde3d()
	{
		if(upgrade3d!=null)
		{	
			upgrade3d.SetActive(true);	
		}
		
	}
	
	public void OnHomeClick()
	{
		UIManager.Obj.ShowMenu();
	}
	
	public void OnMoreGamesClick()
	{
		UIManager.Obj.ShowMoreGames();
		
		
		
	}
	
	public void OnBackClick()
	{
		UIManager.Obj.ShowLevelSelect();
	}
	
	public void OnUnlockAllTrucksClick()
	{
		UnlockTrucksPopup.SetActive(true);
	}
	
	public void OnStoreClick()
	{
		UIManager.Obj.ShowStore();
	}
	
	public void OnGoClick()
	{
		// The check uses incval; it always equals CurrentTruck because both are set together.
		if(PlayerPrefs.GetString(StoreManager.BikeUnlock[incval])=="Unlock")
		{
			Debug.Log("CurrentTruck :: "+CurrentTruck);
			// The loading page is opened before LoadScene so it stays visible while the scene
			// loads.
			UIManager.Obj.ShowLoading();
			SceneManager.LoadScene("theme_01SR");	
		}else{
			Debug.Log("Locked");
			AdManager.instance.BuyItem(1,true,null);
		}
		
		
		
		
	}
	public void OnBuybtnClick(){
		// On a successful deduction the truck is unlocked and saved at once; if it fails, the
		// unlock-all popup opens instead.
		if(StoreManager.CHECK_AND_DEDUCTCOINS(StoreManager.BikeCost[incval]))
		{
			PlayBtn.SetActive(true);
			buybtn.SetActive(false);
			PlayerPrefs.SetString(StoreManager.BikeUnlock[incval],"Unlock");
			BikeCost.text = string.Empty;
			Coinsshow.Obj.UpdateMyCoins();
		}else{
			OnUnlockAllTrucksClick();
		}
	}
	/// <summary>
	/// incval is the index of the truck shown; ptruck and ntruck hold the previous and the new
	/// index of the last step.
	/// </summary>
	int incval;
	int ptruck;
	int ntruck;
	public void onNextClick()
	{
		ptruck=incval;
		incval++;
		
		// Wraps forward: with five trucks, 4 becomes 5 and then 0.
		if(incval==Trucks.Length)
		{
			incval=0;
		}
		ntruck=incval;
		showTruck(incval);
		// Both arrows stay disabled for 0.7 s until downtruckup, called by name, re-enables them,
		// which throttles rapid taps.
		Invoke("downtruckup",0.7f);
		nextbtn.interactable=false;
		prevbtn.interactable=false;
		CurrentTruck=incval;
		CheckBikeStatus();
	}
	public void onPrevClick()
	{
		ptruck=incval;
		incval--;
		if(incval<0)
		{
			// Wraps backward: 0 becomes -1 and then Length-1, which is 4 with five trucks.
			incval=Trucks.Length-1;
		}
		ntruck=incval;
		showTruck(incval);
		Invoke("downtruckup",0.7f);
		nextbtn.interactable=false;
		prevbtn.interactable=false;
		CurrentTruck=incval;		
		CheckBikeStatus();
	}
	/// <summary>
	/// Fill amounts run from 0 to 1; an index above 4 matches no case and leaves the bars showing
	/// the previous truck's values.
	/// </summary>
	void setTruckSpecifications(int trucknum=0){
		
		
		switch(trucknum){
			
		case 0:
			enginepower.fillAmount=0.5f;
			gear.fillAmount=0.4f;
			axel.fillAmount=0.45f;
			torque.fillAmount=0.3f;		
			break;
			
		case 1:
			enginepower.fillAmount=0.6f;
			gear.fillAmount=0.4f;
			axel.fillAmount=0.55f;
			torque.fillAmount=0.6f;		
			break;
		case 2:
			enginepower.fillAmount=0.5f;
			gear.fillAmount=0.5f;
			axel.fillAmount=0.58f;
			torque.fillAmount=0.6f;
			break;
		case 3:
			enginepower.fillAmount=0.7f;
			gear.fillAmount=0.6f;
			axel.fillAmount=0.7f;
			torque.fillAmount=0.8f;		
			break;
		case 4:
			enginepower.fillAmount=0.8f;
			gear.fillAmount=0.8f;
			axel.fillAmount=0.7f;
			torque.fillAmount=0.9f;
			break;
			
			
		}
	}
	/// <summary>
	/// Defaults for a first run: only truck 0 is unlocked. With ten entries, BikeUnlock may hold at
	/// most ten keys.
	/// </summary>
	string[] unlockBikes = {"Unlock","Lock","Lock","Lock","Lock","Lock","Lock","Lock","Lock","Lock"};
	
	public void CheckBikeStatus()
	{
		CheckUnlockTruckCount = 0;
		for(int a = 0;a <StoreManager.BikeUnlock.Length ;a++)
		{
			// A missing key is seeded from the default; an existing key is copied back into the
			// array, so saved state always wins.
			if(PlayerPrefs.HasKey(StoreManager.BikeUnlock[a]) == false)
			{
				PlayerPrefs.SetString(StoreManager.BikeUnlock[a],unlockBikes[a]);
			}else{
				unlockBikes[a] = PlayerPrefs.GetString(StoreManager.BikeUnlock[a]);
			}
			if(PlayerPrefs.GetString(StoreManager.BikeUnlock[a]) == "Unlock")
			{
				CheckUnlockTruckCount++;
			}
		}
		// The unlock-all button hides only when every key reads "Unlock".
		if(CheckUnlockTruckCount == StoreManager.BikeUnlock.Length)
		{
			UnlockAllTrucksBtn.SetActive(false);
		}else{
			UnlockAllTrucksBtn.SetActive(true);
		}
		CheckBikeLockStatus();
		setTruckSpecifications(incval);
	}
	
	void CheckBikeLockStatus(){
		// A stored value other than "Unlock" or "Lock" leaves the buttons and price as they were.
		if(PlayerPrefs.GetString(StoreManager.BikeUnlock[incval]) == "Unlock")
		{
			BikeCost.text = string.Empty;
			PlayBtn.SetActive(true);
			buybtn.SetActive(false);
		}else if(PlayerPrefs.GetString(StoreManager.BikeUnlock[incval]) == "Lock")
		{
			// A truck costing 500 shows "$ 500".
			BikeCost.text = "$ " + StoreManager.BikeCost[incval].ToString();
			PlayBtn.SetActive(false);
			buybtn.SetActive(true);
		}
		
	}
	
	void downtruckup()
	{
		nextbtn.interactable=true;
		prevbtn.interactable=true;
	}
	
	public void CloseUnlockPopup()
	{
		UnlockTrucksPopup.SetActive(false);
	}
	
	/// <summary>
	/// Static so it can run without an open page; it refreshes no buttons, so CheckBikeStatus must
	/// run afterwards for the page to show the change.
	/// </summary>
	public static void UNLOCKALLTRUCKS()
	{
		for(int a = 0;a <StoreManager.BikeUnlock.Length ;a++)
		{
			PlayerPrefs.SetString(StoreManager.BikeUnlock[a],"Unlock");
		}
	}
}
