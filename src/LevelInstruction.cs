/*
 * Acts as a hidden trigger that shows an instruction object with a punch-scale effect. After
 * displaytime seconds it hides the instruction and deactivates itself, so it fires once.
 */
using UnityEngine;

public class LevelInstruction : MonoBehaviour
{
    public GameObject InstructionObj;
    public float displaytime = 2f;
    void Start()
    {
        if (InstructionObj)
        {
            InstructionObj.SetActive(false);
            GetComponent<MeshRenderer>().enabled = false;
        }
    }
    void OnTriggerEnter()
    {
        InstructionObj.SetActive(true);
        iTween.PunchScale(InstructionObj.gameObject, iTween.Hash("x", 1.1, "time", 0.5, "delay", 0.4, "islocal", true));
        Invoke("closeinstruction", displaytime);
    }
    void closeinstruction()
    {
        gameObject.SetActive(false);
        InstructionObj.SetActive(false);
    }

}
