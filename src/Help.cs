/*
 * A HUD help panel that registers itself as the static Help.Obj on Awake and fills its two text
 * fields with low-fuel or full-tank messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class Help : MonoBehaviour
{
    public Text Tittel, HelpText;

    public static Help Obj;

    void Awake()
    {
        Obj = this;
        gameObject.SetActive(true);
    }




    public void Close()
    {
        // Resets game speed to normal, undoing any earlier pause, before the panel hides.
        Time.timeScale = 1;
        gameObject.SetActive(false);

    }



    public void ShowFuelStartHElp()
    {
        gameObject.SetActive(true);
        Tittel.text = "LOW FUEL";
        HelpText.text = "Fillup your fuel tank \n to resume drive!";

    }
    public void ShowFuelEndHElp()
    {
        gameObject.SetActive(true);
        Tittel.text = "FULL TANK";
        HelpText.text = "Fuel tank full! \n Resume journey now.";

    }


    // Update is called once per frame
    void Update()
    {

    }
}
