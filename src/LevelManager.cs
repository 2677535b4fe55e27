using UnityEngine;

[System.Serializable]
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// The level number being played, 1 to 20.
    /// </summary>
    public static int current_level;
}
