/*
 * Holds one static restart flag, false until some code sets it.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenuScreen : MonoBehaviour
{
    public static bool restartClicked;
}
