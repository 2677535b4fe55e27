/*
 * Handles the win screen's three buttons: Playagain reloads the level, NextLevel loads the next
 * build index and MenuButton loads build index 2, each after a half-second delay so the click
 * sound can start. tim counts Update frames, so the houseadpop resource is created once, on the
 * 20th frame.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;
using System.Collections;

[System.Serializable]
public class WinScreen : MonoBehaviour
{
    public GUITexture Playagain;

    public GUITexture NextLevel;

    public GUITexture MenuButton;

    /// <summary>
    /// Build index of this scene, captured once in Start; NextLevelSelect adds one to it.
    /// </summary>
    public int level;

    public AudioClip audio_clip;

    public int tim;

    // Use this for initialization
    public  void  Start()
    {
         level=Application.loadedLevel;
    }

    // Update is called once per frame
    public  void  Update()
    {
          tim=tim+1;
	 if(tim==20)
	 {
 Instantiate(Resources.Load("houseadpop"));
	 }
        if (Input.GetMouseButtonDown(0))
        {
            if (Playagain.HitTest(Input.mousePosition))
            {

                 if(LevelSelectionManager.sound==true)
                {
                    audio.PlayOneShot(audio_clip);
                }

                StartCoroutine(LoadGamePlay(0.5f));

            }
            if (NextLevel.HitTest(Input.mousePosition))
            {
               
                if(LevelSelectionManager.sound==true)
                {
                    audio.PlayOneShot(audio_clip);
                }
                StartCoroutine(NextLevelSelect(0.5f));

            }
            if (MenuButton.HitTest(Input.mousePosition))
            {
               
                 if(LevelSelectionManager.sound==true)
                {
                    audio.PlayOneShot(audio_clip);
                }
                StartCoroutine(LevelSelectionScreen(0.5f));
            }
        }
    }

    public  IEnumerator LoadGamePlay( float time)
    {
        yield return new WaitForSeconds(time);
       
        Application.LoadLevel(Application.loadedLevel);

    }

    public  IEnumerator NextLevelSelect( float time)
    {
        yield return new WaitForSeconds(time);
        
        // The next level is the following build index, so levels must be consecutive in the build;
        // from index 5 this loads 6.
        Application.LoadLevel(level+1);
    }

    public  IEnumerator LevelSelectionScreen( float time)
    {
        yield return new WaitForSeconds(time);
        
        Application.LoadLevel(2);
    }
}
