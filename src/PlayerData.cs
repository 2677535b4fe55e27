using UnityEngine;

[System.Serializable]
public class PlayerData : MonoBehaviour
{
    /// <summary>
    /// Build index of the first level; levels 1 to 20 are build indices 3 to 22.
    /// </summary>
    public static int first_level = 3;

    /// <summary>
    /// The highest unlocked level as a build index.
    /// </summary>
    public static int getLevel()
    {
        return PlayerPrefs.GetInt("level", first_level);
    }

    public static void SetLevel(int index)
    {
        PlayerPrefs.SetInt("level", index);
    }

    /// <summary>
    /// The level number of a build index.
    /// </summary>
    public static int getLevelMode(int index)
    {
        return index - first_level + 1;
    }

    public static int getCurrentNextLevel(int level)
    {
        return level + 1;
    }

    /// <summary>
    /// The build index of a level number.
    /// </summary>
    public static int getCurrentLevel(int level)
    {
        return level + first_level - 1;
    }
}
