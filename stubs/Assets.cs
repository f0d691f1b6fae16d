// Stand-ins for outside assets that no package registry serves: the vehicle controller's camera and
// mobile buttons (each cycles its modes) and iTween (Hash builds its table; PunchScale is a plain
// stand-in, since tweening is drawing work).
using System.Collections;
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera instance;
    public int cameraMode;
    public int cameraModes = 3;

    void Awake() { instance = this; }

    public void ChangeCamera()
    {
        cameraMode = (cameraMode + 1) % cameraModes;
        Debug.Log("RCC camera mode " + cameraMode);
    }
}

public class RCC_MobileButtons : MonoBehaviour
{
    public static RCC_MobileButtons Obj;
    public int controlMode;
    public int controlModes = 3;

    void Awake() { Obj = this; }

    public void ChangeControl()
    {
        controlMode = (controlMode + 1) % controlModes;
        Debug.Log("RCC control mode " + controlMode);
    }
}

public static class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void PunchScale(GameObject target, Hashtable args) { }
}
