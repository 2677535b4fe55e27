using UnityEngine;

[System.Serializable]
public class Slider : MonoBehaviour
{
    /// <summary>
    /// The car picked on the car-selection screen: 1 to 4 paint it, 0 keeps the prefab's paint.
    /// </summary>
    public static int car_apply_texture;
}
