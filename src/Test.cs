using UnityEngine;

[System.Serializable]
public class Test : MonoBehaviour
{
    public Texture hello;

    public GUITexture hi;

    // Use this for initialization
    public  void  Start()
    {
        
    }
    
    // Update is called once per frame
    public  void  Update()
    {
        // Swaps the texture once clicked; later clicks set the same texture.
        if(Input.GetMouseButtonDown(0) && hi.HitTest(Input.mousePosition))
        {
            Debug.Log("hhghdh");
            hi.texture=hello;
        }
        
    }
}
