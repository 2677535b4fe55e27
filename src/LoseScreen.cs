/*
 * Handles the lose screen: Playagain reloads the current level and Levelselection loads the build
 * index held in _levelselection, each after a half-second delay so the click sound can start. tim
 * counts Update frames, so the houseadpop resource is created once, on the 20th frame.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;
using System.Collections;

[System.Serializable]
public class LoseScreen : MonoBehaviour
{
    public GUITexture Playagain;

    public GUITexture Levelselection;

    /// <summary>
    /// Build index set in the Inspector; LevelSelect loads it as given.
    /// </summary>
    public int _levelselection;

    public AudioClip audio_clip;

    public int tim;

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
            if (Levelselection.HitTest(Input.mousePosition))
            {
               
                if(LevelSelectionManager.sound==true)
                {
                    audio.PlayOneShot(audio_clip);
                }
                StartCoroutine(LevelSelect(0.5f));

            }
        }
    }

    public  IEnumerator LoadGamePlay( float time)
    {
        yield return new WaitForSeconds(time);
       
        Application.LoadLevel(Application.loadedLevel);

    }

    public  IEnumerator LevelSelect( float time)
    {
        yield return new WaitForSeconds(time);
        
        Application.LoadLevel(_levelselection);
    }
}
