/*
 * Runs one timed level. Start resets the shared static state, sets a 120-second countdown and,
 * after 0.2 s, selects the first goods item and switches to the in-game HUD. Update counts down
 * and fails the level at 00:00, and CheckFuel fails it when the fuel bar is nearly empty. The
 * static IsLevelFail and IsLevelComplete flags stop the timer and keep either result from being
 * shown twice. addlife clears the fail state so play can continue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IngameManager : MonoBehaviour
{
    public static IngameManager Instance;

    public Text GameplayTimer;
    public Text Gametask;
    public Text DeductAmount;

    public Image FuelBar;
    [Header("In GAME HUD")]

    //Page with timer tasks
    public GameObject TargetPage;
    [Header("Pause component:")]

    public GameObject PausePage;
    [Header("Level faild components")]

    public GameObject PreFaiPage;
    public GameObject LevelFaiPage;
    /// <summary>
    /// Static, so it outlives this object; Start sets it back to 100 for each level.
    /// </summary>
    public static float FuelAmount = 100f;
    [Header("Level completed components")]

    public GameObject LevelcompletePage;


    private int min, sec;
    public GameObject[] SlectGoods;
   

    float TimeLeft = 0.0f;
    float LevelTargetAmount = 0.0f;
    public static int FineAmount = 0;
    /// <summary>
    /// Shared static flags. Start resets the two level flags, and once either is true the countdown
    /// stops.
    /// </summary>
    public static bool IsLevelComplete = false, IsLevelFail = false, Adtype;
    void Awake()
    {
        Instance = this;

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.InGame, PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK), 0);

        }
    }


    void Start()
    {
        FineAmount = 0;
        IsLevelComplete = false;
        IsLevelFail = false;
        LevelFailPage.isTimeUP = false;
        LevelFailPage.isoutofFuel = false;
        LevelFailPage.isGoodsFallDown = false;

        FuelAmount = 100.0f;
        TimeLeft = 120;
        Invoke("ShowTarget", 0.2f);
    }


    public void CheckFuel(float val)
    {

        // The current fill is checked before the new value is written, so val is applied only
        // while the bar is above 0.05. For example, at fill 0.06 a val of 0.01 is shown, and the
        // next call with any val fails the level.
        if (FuelBar.fillAmount > 0.05f)
        {
            FuelBar.fillAmount = val;

        }
        else
        {
            LevelFailPage.isoutofFuel = true;
            if (!IsLevelFail && !IsLevelComplete)
            {

                ShowLevelFail();
            }
        }


    }


    public void addlife()
    {
        // Refills only when FuelAmount is zero or less. Otherwise it adds 60 s only if the timer
        // ran out. The fail reasons and the fail flag are cleared in both cases, so the timer counts
        // again and the level can fail again.
        if (FuelAmount <= 0)
        {
            FuelBar.fillAmount = 1;
            FuelAmount = 100;
        }
        else
        if (TimeLeft <= 0)
        {
            TimeLeft = 60;
        }
        LevelFailPage.isTimeUP = false;
        LevelFailPage.isoutofFuel = false;
        IsLevelFail = false;
        UIManager.Obj.CloseResume();


    }






    /// <summary>
    /// Shows the target.
    /// </summary>
    public void ShowTarget()
    {
        SelectGoodsItem(0);

        CloseTarget();
    }






    public IEnumerator ShowDeductAmount()
    {
        yield return new WaitForSeconds(0.2f);
        // FineAmount grows by 100 only when the label exists. The method returns IEnumerator, so
        // it runs only when started as a coroutine.
        if (DeductAmount != null)
        {
            DeductAmount.text = " CRASH FINE\n" + "-" + 100 + " $";
            FineAmount += 100;
        }

        yield return new WaitForSeconds(1.5f);
        if (DeductAmount != null)
        {
            DeductAmount.text = string.Empty;
        }
    }


    public void DelayedLevelComplete()
    {

        // Marking completion at once stops the timer and fuel checks, and repeated calls schedule
        // ShowLevelComplete only once, 3 s later.
        if (!IsLevelComplete)
        {
            IsLevelComplete = true;
            Invoke("ShowLevelComplete", 3);
        }
    }

    /// <summary>
    /// Shows the level complete.
    /// </summary>
    public void ShowLevelComplete()
    {
        Destroy(LevelManagerScript.Instance._goPlayerCar);
        UIManager.Obj.ShowLevelComplete();

    }

    void ShowAd()
    {
    }

    public void ShowLevelFail()
    {
      
        // The car is destroyed and the fail UI shown only once, until addlife clears IsLevelFail.
        if (!IsLevelFail)
        {
               Destroy(LevelManagerScript.Instance._goPlayerCar);
            IsLevelFail = true;
            UIManager.Obj.ShowLevelFail();
        }

    }


    public void ShowContinuePage()
    {
        UIManager.Obj.ShowResume();
        // Set after ShowResume, whose hideAll calls CloseResume, which restores normal time.
        Time.timeScale = 0;

    }

    public void ShowPausePage()
    {
        UIManager.Obj.ShowPause();
    }





    public void CloseTarget()
    {
        if (StartCam.Obj)
        {
            StartCam.Obj.MoveCam();
        }

        UIManager.Obj.ShowIngame();
        TargetPage.SetActive(false);
    }

    public void SetTimer()
    {
    }


    public void SelectGoodsItem(int Index)
    {
        Debug.Log("select goods " + Index);
        // Every item is hidden, then only Index is shown. Index must lie within SlectGoods, or the
        // access throws.
        for (int Counter = 0; Counter < SlectGoods.Length; Counter++)
        {
            SlectGoods[Counter].SetActive(false);
        }

        SlectGoods[Index].SetActive(true);
        MoveCrane.goodsIndex = Index;
        if (MoveCrane.Obj)
        {

            MoveCrane.Obj.ChangeGoods();
        }
    }

    void Update()
    {
        if (TimeLeft > 0 && !IsLevelFail && !IsLevelComplete)
        {
            TimeLeft -= Time.deltaTime;
            // CeilToInt rounds up. For example, TimeLeft 65.3 becomes 66, giving 01:06, and the
            // display reads 00:01 until TimeLeft reaches zero.
            min = Mathf.CeilToInt(TimeLeft) / 60;
            sec = Mathf.CeilToInt(TimeLeft) % 60;
            GameplayTimer.text = min.ToString("00") + ":" + sec.ToString("00");

            // On the frame TimeLeft drops just below zero, the ceiling is 0, so 00:00 triggers the
            // time-up fail.
            if (sec == 0 && min == 0)
            {
                LevelFailPage.isTimeUP = true;
                ShowLevelFail();

            }
        }
    }
}
