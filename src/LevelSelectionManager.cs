/*
 * Holds one static sound switch, true at start and kept across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelectionManager : MonoBehaviour
{
    public static bool sound = true;
}
