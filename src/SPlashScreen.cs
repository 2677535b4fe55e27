/*
 * Waits for a click whose ray, cast from the camera named UICamera, hits an object named
 * SplashTab; half a second later it stores Next_Screen in Preloader.level_int and loads the scene
 * at Preloader.perloader_int, which in turn loads that level once it has streamed.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;
using System.Collections;

[System.Serializable]
public class SPlashScreen : MonoBehaviour
{
    public GUITexture Splash_screen;

    public int Next_Screen;

    public AudioSource audio_source;

    public AudioClip audio_clip;

    public  void  Awake()
    {
        
    }

    // Use this for initialization
    public  void  Start()
    {
        audio_source = ( AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof( AudioSource));
        audio_source.clip= audio_clip;
        audio_source.playOnAwake=false;
    }

    // Update is called once per frame
    public  void  Update()
    {
        // The camera is looked up by name every frame, so an object named UICamera with a Camera
        // must exist in the scene.
        Camera UICamera = GameObject.Find("UICamera").camera;
        Ray ray = UICamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            Debug.Log(hit.transform.name);
            if (hit.transform.name == "SplashTab")
                StartCoroutine(LoadGamePlay(0.5f));
        }
    }

    public  IEnumerator LoadGamePlay( float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int=Next_Screen;
        Application.LoadLevel(Preloader.perloader_int);
    }
}
