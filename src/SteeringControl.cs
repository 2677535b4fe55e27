using UnityEngine;

[System.Serializable]
public class SteeringControl : MonoBehaviour
{
    /// <summary>
    /// -1 at the wheel's left edge, 0 at its centre, 1 at its right edge; 0 when no touch holds it.
    /// </summary>
    public float x;

    // Update is called once per frame
    public  void  Update()
    {
        GUITexture wheel = (GUITexture)GetComponent(typeof(GUITexture));
        Rect area = wheel.GetScreenRect();
        x = 0;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && wheel.HitTest(touch.position))
                x = Mathf.Clamp((touch.position.x - area.x) / area.width * 2 - 1, -1, 1);
        }
    }
}
