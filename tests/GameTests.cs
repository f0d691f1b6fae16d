/*
 * Drives the game end to end as xUnit tests. Each test first resets a few statics and calls
 * Program.Start. It then feeds Program.Do text commands, each naming a page method with optional
 * arguments or a "wait" with a time in seconds. Results are read back through Program.Find,
 * PlayerPrefs and the active scene's name. Console output is captured to check calls that only
 * log, such as billing, ads and social, and Billing.AnswerPaid is the one lever a test has over
 * whether a purchase succeeds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew through the example, then clicks and waits as a player would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one; the statics are
	/// cleared before Program.Start so values left by the previous test are not carried into the
	/// new start.
	/// </summary>
	public GameTests()
	{
		UIManager.isfromingame = false;
		UpgradePage.CurrentTruck = 0;
		// A test that set AnswerPaid to true would otherwise make purchases in every later test
		// succeed.
		Billing.AnswerPaid = false;
		Program.Start();
	}

	/// <summary>
	/// Commands run in the order given, so a "wait" only advances time after the clicks listed
	/// before it.
	/// </summary>
	static void Do(params string[] lines)
	{
		foreach(var line in lines)
			Program.Do(line);
	}

	static T Find<T>() where T : Component => Program.Find<T>();
	/// <summary>
	/// A page counts as open when its own GameObject is active, judged by activeSelf.
	/// </summary>
	static bool Open<T>() where T : Component => Find<T>().gameObject.activeSelf;
	static string Scene => SceneManager.GetActiveScene().name;
	/// <summary>
	/// Reads the countdown as displayed, in minutes and seconds such as "01:59".
	/// </summary>
	static string Timer => Find<IngameManager>().GameplayTimer.text;

	/// <summary>
	/// Goes from the menu to level select, picks the level (1 by default) and leaves the truck page
	/// with Go, then waits one second of game time before the test continues.
	/// </summary>
	static void Play(int level = 1)
	{
		Do("MenuPage.OnPlayClick", "SelectlevelPage.OnLevelClick " + level, "UpgradePage.OnGoClick", "wait 1");
	}

	/// <summary>
	/// Swaps System.Console.Out for a StringWriter while the action runs and returns all that was
	/// written. The finally block restores the previous writer even when the action throws, so
	/// later tests still print normally. Tests rely on Debug.Log text, such as the billing line,
	/// landing in this capture.
	/// </summary>
	static string Console(Action action)
	{
		var output = new StringWriter();
		var before = System.Console.Out;
		System.Console.SetOut(output);
		try { action(); } finally { System.Console.SetOut(before); }
		return output.ToString();
	}

	[Fact]
	public void StartsOnTheMenuWithTheRateButtonUntilRated()
	{
		// "UI" is the menu scene the game starts in.
		Assert.Equal("UI", Scene);
		Assert.True(Open<MenuPage>());
		Assert.True(Find<MenuPage>().ratebtn.activeSelf);
		// The rate button is checked again only after OpenPage runs, so setting "rated" alone does
		// not hide it.
		PlayerPrefs.SetString("rated", "true");
		Do("MenuPage.OpenPage");
		Assert.False(Find<MenuPage>().ratebtn.activeSelf);
	}

	[Fact]
	public void MenuButtonsReachTheirPagesAndServices()
	{
		Do("MenuPage.OnPlayClick");
		Assert.True(Open<SelectlevelPage>());
		Assert.False(Open<MenuPage>());
		Do("SelectlevelPage.OnBackClick", "MenuPage.OnStoreClick");
		Assert.True(Open<StorePage>() && Open<MenuPage>());
		Do("StorePage.OnCloseClick");
		Assert.False(Open<StorePage>());
		// These three calls only log, so their console text is the evidence that each call was
		// made.
		var said = Console(() => Do("MenuPage.OnMoreGamesClick", "MenuPage.ShowAch", "MenuPage.ShowLB"));
		Assert.Contains("OpenURL: YOUR_MORE_GAMES_URL", said);
		Assert.Contains("no achievements", said);
		Assert.Contains("no leaderboard " + GPGSIds.leaderboard_high_score, said);
	}

	[Fact]
	public void LevelSelectLocksLevelsAboveTheUnlockedCount()
	{
		// With two levels unlocked, Range(1, 15) yields levels 1 to 15 and level > 2 marks which
		// should be locked, compared against the lock children of the page's buttons in child
		// order. Clicking locked level 3 leaves the page open, while level 2 moves on.
		PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 2);
		Do("MenuPage.OnPlayClick");
		var locks = Find<SelectlevelPage>().transform.Cast<Transform>().Select(button => button.Find("lock").gameObject.activeSelf);
		Assert.Equal(Enumerable.Range(1, 15).Select(level => level > 2), locks);
		Do("SelectlevelPage.OnLevelClick 3");
		Assert.True(Open<SelectlevelPage>());
		Do("SelectlevelPage.OnLevelClick 2");
		Assert.True(Open<UpgradePage>());
		Assert.Equal(2, SelectlevelPage.CurrentLevel);
	}

	[Fact]
	public void TruckPageBuysWithCoinsAndPlaysTheUnlockedTruck()
	{
		// 6000 coins covers the "$ 5000" shown for truck 1, leaving the 1000 asserted after
		// buying. Pressing Go on the still-locked truck only asks billing, which answers unpaid,
		// so the truck stays "Lock".
		StoreManager.ADDCOINS(6000);
		Do("MenuPage.OnPlayClick", "SelectlevelPage.OnLevelClick 1", "UpgradePage.onNextClick");
		var page = Find<UpgradePage>();
		Assert.True(page.Trucks[1].activeSelf);
		Assert.Equal(0.6f, page.enginepower.fillAmount);
		Assert.Equal("$ 5000", page.BikeCost.text);
		Assert.True(page.buybtn.activeSelf && !page.PlayBtn.activeSelf);
		// Next is not yet clickable straight after switching; the following test shows it is
		// clickable again after a one second wait.
		Assert.False(page.nextbtn.interactable);
		Assert.Contains("unpaid", Console(() => Do("UpgradePage.OnGoClick")));
		Assert.Equal("Lock", PlayerPrefs.GetString(StoreManager.BikeUnlock[1]));
		Do("UpgradePage.OnBuybtnClick");
		Assert.Equal("Unlock", PlayerPrefs.GetString(StoreManager.BikeUnlock[1]));
		Assert.Equal("1000", Find<Coinsshow>().CoinsText.text);
		Do("UpgradePage.OnStoreClick");
		Assert.False(page.upgrade3d.activeSelf);
		Do("StorePage.OnCloseClick", "UpgradePage.OnGoClick");
		Assert.Equal("theme_01SR", Scene);
		Assert.Same(LevelManagerScript.Instance.Trucks[1], LevelManagerScript.Instance._goPlayerCar);
	}

	[Fact]
	public void TruckBrowsingWrapsBothWaysAndShortCoinsOpenTheUnlockPopup()
	{
		// 4000 coins is short of truck 1's 5000. Previous from truck 0 wraps to truck 4, and next
		// from truck 4 wraps back to truck 0.
		StoreManager.ADDCOINS(4000);
		Do("MenuPage.OnPlayClick", "SelectlevelPage.OnLevelClick 1", "UpgradePage.onPrevClick");
		var page = Find<UpgradePage>();
		Assert.True(page.Trucks[4].activeSelf);
		Do("wait 1");
		Assert.True(page.nextbtn.interactable);
		Do("UpgradePage.onNextClick");
		Assert.True(page.Trucks[0].activeSelf);
		// The second next reaches locked truck 1; buying it without enough coins opens the unlock
		// popup and leaves both the coin balance and the lock unchanged.
		Do("UpgradePage.onNextClick", "UpgradePage.OnBuybtnClick");
		Assert.True(page.UnlockTrucksPopup.activeSelf);
		Assert.Equal(4000, StoreManager.GET_COINS());
		Assert.Equal("Lock", PlayerPrefs.GetString(StoreManager.BikeUnlock[1]));
		// Leaving and re-entering level 1 shows truck 0 again, playable and with an empty cost
		// label.
		Do("UpgradePage.OnBackClick", "SelectlevelPage.OnLevelClick 1");
		Assert.True(page.Trucks[0].activeSelf && page.PlayBtn.activeSelf);
		Assert.Equal("", page.BikeCost.text);
		Do("UpgradePage.OnGoClick");
		Assert.Same(LevelManagerScript.Instance.Trucks[0], LevelManagerScript.Instance._goPlayerCar);
	}

	[Fact]
	public void LevelCountsDownWithGoodsAndInstructionsAndFailsAtZero()
	{
		Play();
		Assert.True(Open<IngameUI>());
		// Timing trace: Play's 1 s plus 4 s plus 114.7 s is 119.7 s after Go, and the timer still
		// reads 00:01 with no fail page. Another 0.4 s passes 120 s and the level fails with "TIME
		// UP".
		Assert.Equal("01:59", Timer);
		Assert.True(Find<IngameManager>().SlectGoods[0].activeSelf && Find<MoveCrane>().Goods[0].activeSelf);
		Assert.True(Find<UIManager>().Instructions.activeSelf);
		Do("wait 4");
		Assert.False(Find<UIManager>().Instructions.activeSelf);
		Do("wait 114.7");
		Assert.Equal("00:01", Timer);
		Assert.False(Open<LevelFailPage>());
		Do("wait 0.4");
		Assert.Equal("TIME UP", Find<LevelFailPage>().Reason.text);
		// The player car now reads as false, meaning it is gone.
		Assert.False(LevelManagerScript.Instance._goPlayerCar);
		Do("LevelFailPage.Retry", "wait 1");
		Assert.Equal("01:59", Timer);
	}

	[Fact]
	public void FuelBarFailsOnceAtOrBelowTheThresholdWithFuelHelp()
	{
		Play();
		var fuel = Find<IngameManager>().FuelBar;
		Do("Help.ShowFuelStartHElp");
		Assert.Equal("LOW FUEL", Find<Help>().Tittel.text);
		Do("Help.ShowFuelEndHElp");
		Assert.Equal("FULL TANK", Find<Help>().Tittel.text);
		// CheckFuel at 0.05 sets the bar without failing; a following call with 0.5 leaves the bar
		// at 0.05 and fails the level with "OUT OF FUEL".
		Do("Help.Close", "IngameManager.CheckFuel 0.05");
		Assert.False(Open<Help>());
		Assert.Equal(0.05f, fuel.fillAmount);
		Assert.False(Open<LevelFailPage>());
		Do("IngameManager.CheckFuel 0.5");
		Assert.Equal(0.05f, fuel.fillAmount);
		Assert.Equal("OUT OF FUEL", Find<LevelFailPage>().Reason.text);
	}

	[Fact]
	public void CrashFineShowsAndComesOffTheLevelCoins()
	{
		Play();
		var fine = Find<IngameManager>().DeductAmount;
		// The fine text is set by 0.3 s and blank again by 1.8 s; completing afterwards earns 400
		// coins rather than the 500 level 1 gives without a fine.
		Do("IngameManager.ShowDeductAmount", "wait 0.3");
		Assert.Equal(" CRASH FINE\n-100 $", fine.text);
		Do("wait 1.5");
		Assert.Equal("", fine.text);
		Do("IngameManager.DelayedLevelComplete", "wait 3");
		Assert.Equal("400", Find<LevelCompletePage>().CoinsEarned.text);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndRewards()
	{
		Play();
		// The complete page is still hidden 2.9 s after DelayedLevelComplete and shown by 3.1 s.
		// Starting from zero coins, level 1 pays 500 coins, so the total is also 500, and the
		// unlocked level count becomes 2.
		Do("IngameManager.DelayedLevelComplete", "wait 2.9");
		Assert.False(Open<LevelCompletePage>());
		Do("wait 0.2");
		var page = Find<LevelCompletePage>();
		Assert.Equal(("1000", "500", "500"), (page.LevelScore.text, page.CoinsEarned.text, page.TotalCoins.text));
		Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
		Do("LevelCompletePage.OnNextClick");
		Assert.Equal("UI", Scene);
		Assert.True(Open<SelectlevelPage>());
		Assert.False(Find<SelectlevelPage>().transform.Find("Level2").Find("lock").gameObject.activeSelf);
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		// Completing level 2 with three levels already unlocked keeps the count at 3, and earns
		// 1000 coins.
		PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 3);
		Play(2);
		Do("IngameManager.DelayedLevelComplete", "wait 3.1");
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
		Assert.Equal("1000", Find<LevelCompletePage>().CoinsEarned.text);
	}

	[Fact]
	public void ContinuePageFreezesPlayAndVideoSuccessRefuels()
	{
		Play();
		Do("IngameManager.ShowContinuePage");
		var page = Find<ResumePage>();
		// Without the free-resume purchase, the page offers the video and in-app resume buttons.
		Assert.True(page.watchvideo.activeSelf && page.inappresume.activeSelf && !page.freeresume.activeSelf);
		string frozen = Timer;
		Do("wait 3");
		Assert.Equal(frozen, Timer);
		// Fuel is emptied in both the static amount and the bar, so the refill to 1 and 100 can
		// only come from the video reward.
		IngameManager.FuelAmount = 0;
		Find<IngameManager>().FuelBar.fillAmount = 0;
		Do("ResumePage.onVideoSucess", "wait 1");
		Assert.Equal((1f, 100f), (Find<IngameManager>().FuelBar.fillAmount, IngameManager.FuelAmount));
		Assert.True(Open<IngameUI>());
		Assert.NotEqual(frozen, Timer);
		// Closing the continue page instead of resuming fails the level.
		Do("IngameManager.ShowContinuePage", "ResumePage.OnCloseClick");
		Assert.True(Open<LevelFailPage>());
		Do("wait 120", "IngameManager.ShowContinuePage", "ResumePage.onVideoSucess", "wait 1.5");
		Assert.Equal("00:59", Timer);
	}

	[Fact]
	public void ContinuePageOffersTheFreeResumeOncePurchased()
	{
		// Once free resumes are bought, the page swaps the video and in-app buttons for the free
		// resume.
		PlayerPrefs.SetString("freeResumesPurchased", "true");
		Play();
		Do("IngameManager.ShowContinuePage");
		var page = Find<ResumePage>();
		Assert.True(page.freeresume.activeSelf && !page.watchvideo.activeSelf && !page.inappresume.activeSelf);
		IngameManager.FuelAmount = 0;
		Do("ResumePage.OnFreeResumeClick");
		Assert.Equal(100f, IngameManager.FuelAmount);
		// A timeScale of 1 shows play runs again after the continue page froze it.
		Assert.Equal(1, Time.timeScale);
		Assert.True(Open<IngameUI>());
	}

	[Fact]
	public void PauseFreezesAndItsButtonsGoBackRetryAndHome()
	{
		Play();
		Do("IngameUI.OnPauseClick");
		string frozen = Timer;
		Do("wait 2");
		Assert.Equal(frozen, Timer);
		Do("PausePage.OnBackClick", "wait 2");
		Assert.True(Open<IngameUI>());
		Assert.NotEqual(frozen, Timer);
		// Retry from the pause page restarts the countdown at "01:59"; Home returns to the "UI"
		// scene's menu.
		Do("IngameManager.ShowPausePage", "PausePage.Retry", "wait 1");
		Assert.Equal("01:59", Timer);
		Do("IngameUI.OnPauseClick", "PausePage.OnHomeClick");
		Assert.Equal("UI", Scene);
		Assert.True(Open<MenuPage>());
	}

	[Fact]
	public void SteeringAndCameraButtonsSwitchModes()
	{
		Play();
		var ui = Find<IngameUI>();
		// The first ChangeSteering shows controls1; the second switches to controls2 with
		// controlMode 2, and ChangeCam sets cameraMode 1.
		Do("IngameUI.ChangeSteering");
		Assert.True(ui.controls1.activeSelf && !ui.controls2.activeSelf);
		Do("IngameUI.ChangeSteering", "IngameUI.ChangeCam");
		Assert.True(!ui.controls1.activeSelf && ui.controls2.activeSelf);
		Assert.Equal(2, RCC_MobileButtons.Obj.controlMode);
		Assert.Equal(1, RCC_Camera.instance.cameraMode);
	}

	[Fact]
	public void RewardedVideoAddsCoinsOnlyWhenRewarded()
	{
		// An unrewarded video adds nothing; a rewarded one adds 500, shown in the balance and as
		// "+500" in the popup.
		Do("CallbacksController.VideoRewardCallback false");
		Assert.Equal(0, StoreManager.GET_COINS());
		Do("CallbacksController.VideoRewardCallback true");
		var popup = Find<CoinsAddedPopUp>();
		Assert.Equal(("500", "+500"), (Find<Coinsshow>().CoinsText.text, popup.CoinsText.text));
		Do("CoinsAddedPopUp.OnCloseClick");
		Assert.False(popup.Panel.activeSelf);
	}

	[Fact]
	public void StoreAsksBillingAndGrantsOnlyAPaidPurchase()
	{
		Do("MenuPage.OnStoreClick");
		// Unpaid billing grants nothing for "coins_150000"; once AnswerPaid is true, the same
		// click adds 150000 coins and unlock product 4 raises the level count to 15.
		Assert.Contains("coins_150000 unpaid", Console(() => Do("StorePage.OnBuyCoinsClick 1")));
		Assert.Equal(0, StoreManager.GET_COINS());
		Billing.AnswerPaid = true;
		Do("StorePage.OnBuyCoinsClick 1", "StorePage.OnBuyUnlockClick 4");
		Assert.Equal(150000, StoreManager.GET_COINS());
		Assert.Equal(15, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
	}

	/// <summary>
	/// Each row gives the product index, the expected "NoAds" string, the unlocked level count and
	/// whether every truck is unlocked. For example, product 0 only sets NoAds with the count left
	/// at 1, and product 3 gives 15 levels plus all trucks; no product adds coins.
	/// </summary>
	[Theory]
	[InlineData(0, "true", 1, false)]
	[InlineData(1, "", 15, false)]
	[InlineData(2, "", 1, true)]
	[InlineData(3, "", 15, true)]
	[InlineData(4, "", 15, false)]
	[InlineData(5, "", 1, true)]
	public void EachUnlockProductGrantsItsOwnUnlocks(int product, string noAds, int levels, bool trucks)
	{
		// The product id is passed upper-cased, so the callback is exercised with that spelling.
		CallbacksController.instance.InAppCallBacks(InAppController.instance.NonConsumableProducts[product].ToUpper());
		Assert.Equal(noAds, PlayerPrefs.GetString("NoAds"));
		Assert.Equal(levels, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
		Assert.Equal(trucks, StoreManager.BikeUnlock.All(key => PlayerPrefs.GetString(key) == "Unlock"));
		Assert.Equal(0, StoreManager.GET_COINS());
	}

	[Fact]
	public void CoinPacksAddTheirCoinsAndNoAdsStopsTheAds()
	{
		// The first coin pack adds 50000; with NoAds set, the path to level select logs no "Ads:"
		// line.
		CallbacksController.instance.InAppCallBacks(InAppController.instance.ConsumableProducts[0]);
		Assert.Equal(50000, StoreManager.GET_COINS());
		PlayerPrefs.SetString("NoAds", "true");
		Assert.DoesNotContain("Ads:", Console(() => Do("MenuPage.OnPlayClick", "SelectlevelPage.OnLevelClick 1")));
	}

	[Fact]
	public void FollowCameraSettlesBehindTheTruck()
	{
		Play();
		LevelManagerScript.Instance._goPlayerCar.transform.position = new Vector3(20, 0, 50);
		Do("wait 10");
		var camera = Find<MouseOrbitImproved>().transform.position;
		// After 10 s the camera rests at the truck's x and y and 10 units behind it on z, compared
		// after rounding to one decimal.
		Assert.Equal((20f, 0f, 40f), (MathF.Round(camera.x, 1), MathF.Round(camera.y, 1), MathF.Round(camera.z, 1)));
	}

	[Fact]
	public void AiCarSteersToItsHiddenTarget()
	{
		Play();
		var ai = Find<AI_NavController>();
		// The AI agent's destination is exactly its target's position, and the target's renderer
		// is off.
		Assert.Equal(ai._target.transform.position, ai.GetComponent<NavMeshAgent>().destination);
		Assert.False(ai._target.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void HintTriggerShowsItsHintOnce()
	{
		Play();
		var hint = Find<LevelInstruction>();
		Assert.False(hint.InstructionObj.activeSelf);
		// The hint is hidden until the trigger fires; 2 s later both the hint and the trigger
		// object are inactive.
		Do("LevelInstruction.OnTriggerEnter");
		Assert.True(hint.InstructionObj.activeSelf);
		Do("wait 2");
		Assert.False(hint.InstructionObj.activeSelf || hint.gameObject.activeSelf);
	}

	[Fact]
	public void SettingsPageAndLoadingPopup()
	{
		Do("UIManager.ShowTask", "MenuPage.OnSettingsClick");
		Assert.True(Open<SettingsPage>() && !Open<MenuPage>() && !Open<TaskPage>());
		Do("SettingsPage.OnBackClick", "MenuPage.OnPlayClick", "SelectlevelPage.OnLevelClick 1");
		// OnGoClick is called directly and the loading popup is checked before any frame runs; a
		// single Host.Frame afterwards makes the level scene active.
		Find<UpgradePage>().OnGoClick();
		Assert.True(Open<Loadingpopup>());
		Host.Frame();
		Assert.Equal("theme_01SR", Scene);
	}
}
