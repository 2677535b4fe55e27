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
        if (!(timer < this.playRate))
        {
            if (!(framePointer >= UnityScript.Lang.Extensions.get_length(((System.Array)(texture)))))
            {
                this.loading_gui_texture.texture = ((Texture)(this.texture[(int)(this.framePointer)]));
                this.framePointer += 1;
                // Wraps at Length-1, so the last texture in the array is never shown; with 10
                // textures frames 0 to 8 play.
                if (this.framePointer == ((System.Array)(this.texture)).Length-1)
                {
                    this.process_count += 1;
                    // After the third loop the check repeats on every later loop, since
                    // process_count only equals 3 once; afterwards no load is attempted.
                    if (this.process_count == 3)
						if (Application.GetStreamProgressForLevel(Preloader.level_int)==1){
                        Application.LoadLevel(Preloader.level_int);
						}else{
							percentageLoaded=Application.GetStreamProgressForLevel(Preloader.level_int)*100;
							}
                    this.framePointer = 0;
                }
                this.timer = 0;
            }
        }
    }
}
