using UnityEngine;

[System.Serializable]
public class TouchControl : MonoBehaviour
{
    /// <summary>
    /// True while a drive control is held; RayCastController sets it and the car and cameras read it.
    /// </summary>
    public static bool controle_active;

    /// <summary>
    /// -1 reverse, 0 stop, 1 forward.
    /// </summary>
    public static int moveCar;

    public static bool handbrake;
}
