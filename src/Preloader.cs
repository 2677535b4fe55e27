using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class Preloader : MonoBehaviour
{
    public GUITexture loading_gui_texture;

    public Texture[] texture;

    public float process_count;

    public static int perloader_int=23;

    public static int level_int;

    public float percentageLoaded;

    public float playRate;

    public float framePointer;

    public float timer;

    // Use this for initialization
    public  void  Start()
    {
        process_count = 0;
    }

    // Update is called once per frame
    public  void  Update()
    {
        TextureAnimation();
    }

    /// <summary>
    /// Advances one frame every playRate Update calls; after three full loops it loads level_int
    /// once streaming reports 1, otherwise records percentageLoaded.
    /// </summary>
    public  void  TextureAnimation()
    {
        // Counts Update calls, not seconds, so animation speed depends on frame rate.
        timer += 1;
        if (!(timer < playRate))
        {
            if (!(framePointer >= texture.Length))
            {
                loading_gui_texture.texture = texture[(int)framePointer];
                framePointer += 1;
                // Wraps after the last texture, so every texture in the array is shown.
                if (framePointer == texture.Length)
                {
                    process_count += 1;
                    // From the third loop on, the stream is asked on every loop until the level
                    // can load.
                    if (process_count >= 3)
						if (Application.GetStreamProgressForLevel(Preloader.level_int)==1){
                        Application.LoadLevel(Preloader.level_int);
						}else{
							percentageLoaded=Application.GetStreamProgressForLevel(Preloader.level_int)*100;
							}
                    framePointer = 0;
                }
                timer = 0;
            }
        }
    }
}
