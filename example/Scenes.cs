// Unity's scene files, built in code: the objects the game's scripts use, wired as the Inspector
// would wire them. Both scenes hold the same canvas, with UIManager and its pages, inactive at first.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

public static class Scenes
{
	/// <summary>
	/// Host calls this with loading set, so no Awake runs until the whole scene is built; then each
	/// active root and its active children wake, which is why every field a script reads in Awake
	/// is set here first.
	/// </summary>
	public static void Build(string scene)
	{
		// Made once and kept across scenes by AdManager itself.
		if(!AdManager.instance)
		{
			var services = new GameObject("Services");
			services.AddComponent<AdManager>();
			services.AddComponent<InAppController>();
			services.AddComponent<CallbacksController>();
		}

		var canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		var ui = canvas.AddComponent<UIManager>();
		Fill(ui);
		// Pages go inactive before any Awake runs, so each page wakes only when it is first
		// opened.
		foreach(var page in typeof(UIManager).GetFields().Select(f => f.GetValue(ui)).OfType<MonoBehaviour>())
			page.gameObject.SetActive(false);
		// Five trucks, the length of StoreManager.BikeUnlock and BikeCost, named Truck1 to Truck5.
		ui._upgradepage.Trucks = Children(ui._upgradepage.upgrade3d.transform, "Truck", 5);
		for(int level = 1; level <= 15; level++)
		{
			var button = Child("Level" + level, ui._selectlevelpage.transform).AddComponent<LevelsButton>();
			button.LevelNum = level;
			Child("lock", button.transform);
		}
		Fill(Child("Coins", canvas.transform).AddComponent<Coinsshow>());
		var popup = Child("CoinsAddedPopUp", canvas.transform).AddComponent<CoinsAddedPopUp>();
		popup.Panel = Child("Panel", popup.transform);
		// Panel is set first, so Fill skips it and puts CoinsText and DescText under it;
		// CoinsAddedPopUp.Awake hides Panel, so it must exist before the wake.
		Fill(popup, popup.Panel.transform);
		if(scene == "UI")
			return;

		var ingame = Child("IngameManager", canvas.transform).AddComponent<IngameManager>();
		ingame.PausePage = ui._pausepage.gameObject;
		ingame.PreFaiPage = ui._resumepage.gameObject;
		ingame.LevelFaiPage = ui._levelfail.gameObject;
		ingame.LevelcompletePage = ui._levelcomplete.gameObject;
		Fill(ingame);
		var truckGoods = new GameObject("TruckGoods");
		ingame.SlectGoods = Children(truckGoods.transform, "Goods", 3);
		var levelManager = new GameObject("LevelManager").AddComponent<LevelManagerScript>();
		// LevelManagerScript.Awake indexes Trucks by UpgradePage.CurrentTruck, so the array must
		// be set before the wake.
		levelManager.Trucks = Children(levelManager.transform, "Truck", 5);
		var crane = new GameObject("Crane").AddComponent<MoveCrane>();
		crane.Goods = Children(crane.transform, "Goods", 3);

		var followCam = new GameObject("FollowCam");
		// Inactive until StartCam.MoveCam turns it on; only then does MouseOrbitImproved wake.
		followCam.SetActive(false);
		followCam.AddComponent<MouseOrbitImproved>().cam = followCam.AddComponent<Camera>();
		new GameObject("StartCam").AddComponent<StartCam>().FollowCam = followCam;
		var rcc = new GameObject("RCC");
		rcc.AddComponent<RCC_Camera>();
		rcc.AddComponent<RCC_MobileButtons>();

		var aiCar = new GameObject("AICar");
		aiCar.AddComponent<NavMeshAgent>();
		var nav = aiCar.AddComponent<AI_NavController>();
		nav._target = new GameObject("AITarget");
		nav._target.AddComponent<MeshRenderer>();
		nav._target.AddComponent<BoxCollider>();
		nav._target.transform.position = new Vector3(40, 0, 120);

		var hint = new GameObject("HintTrigger");
		hint.AddComponent<MeshRenderer>();
		hint.AddComponent<LevelInstruction>().InstructionObj = Child("Hint", canvas.transform);
	}

	/// <summary>
	/// Fills a component's unset public fields with new child objects named after the field, the
	/// child's own fields too.
	/// </summary>
	static void Fill(Component component, Transform under = null)
	{
		foreach(var field in component.GetType().GetFields())
		{
			var type = field.FieldType;
			// Arrays, strings and numbers are skipped, which is why Trucks and Goods are made with
			// Children. For a Text field, Fill adds a child holding a Text whose own fields are
			// all skipped.
			if(field.IsStatic || field.GetValue(component) != null || (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component))))
				continue;
			var child = Child(field.Name, under ?? component.transform);
			if(type == typeof(GameObject))
			{
				field.SetValue(component, child);
				continue;
			}
			var added = child.AddComponent(type);
			Fill(added);
			field.SetValue(component, added);
		}
	}

	static GameObject Child(string name, Transform parent)
	{
		var child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	static GameObject[] Children(Transform parent, string prefix, int count)
	{
		return Enumerable.Range(1, count).Select(i => Child(prefix + i, parent)).ToArray();
	}
}
