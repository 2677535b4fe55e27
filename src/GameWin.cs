/*
 * Handles the win screen's two buttons: a click on Playagain reloads the current level and a click
 * on menuButton loads build index 2, each after a half-second delay so the click sound can start.
 * tim counts Update frames, so the houseadpop resource is created once, on the 20th frame.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;
using System.Collections;

[System.Serializable]
public class GameWin : MonoBehaviour
{
    public GUITexture Playagain;

    public GUITexture menuButton;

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
        // Both buttons are hit-tested on the same click independently of each other.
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
            if (menuButton.HitTest(Input.mousePosition))
            {
               

                 if(LevelSelectionManager.sound==true)
                {
                    audio.PlayOneShot(audio_clip);
                }
                StartCoroutine(GoToMenu(0.5f));

            }
        }
    }

    /// <summary>
    /// WaitForSeconds runs in scaled time, so the delay does not finish while Time.timeScale is 0.
    /// </summary>
    public  IEnumerator LoadGamePlay( float time)
    {
        yield return new WaitForSeconds(time);
       
        Application.LoadLevel(Application.loadedLevel);

    }

    public  IEnumerator GoToMenu( float time)
    {
        yield return new WaitForSeconds(time);
                 
        Application.LoadLevel(2);
    }
}
