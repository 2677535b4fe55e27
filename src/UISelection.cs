/*
 * Handles two GUI buttons, accept and back. A click on either plays audio_clip and shows its
 * pressed texture. After 0.5 seconds it stores gamelevel or backlevel in Preloader.level_int and
 * loads the Preloader.perloader_int scene additively.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UISelection : MonoBehaviour {

	public Texture accept_down_texture;
	
	public Texture back_down_texture;

	public GUITexture accept;

	public GUITexture back;

	public AudioClip audio_clip;

	public int gamelevel;
	
	public int backlevel;

	public void Start(){

	}

	public void Update () {
	
		if (Input.GetMouseButtonDown(0)) {

			// accept is tested first, so a click over both buttons counts as accept.
			if(accept.HitTest(Input.mousePosition)){

				Debug.Log("Hello");

				audio.PlayOneShot (audio_clip);

				accept.texture = accept_down_texture;

				StartCoroutine(LoadGamePlay(0.5f));

			}else if(back.HitTest(Input.mousePosition)){

				audio.PlayOneShot (audio_clip);

				back.texture = back_down_texture;

				StartCoroutine(LoadBackLevel(0.5f));

			}
		}
	}

	
	public IEnumerator LoadGamePlay(float time){
		yield return new WaitForSeconds(time);

		Preloader.level_int = gamelevel;
		
		// Additive loading keeps the current scene loaded alongside the newly loaded one.
		Application.LoadLevelAdditive(Preloader.perloader_int);
	}
	
	public IEnumerator LoadBackLevel(float time){
		yield return new WaitForSeconds(time);
		
		Preloader.level_int = backlevel;
		
		Application.LoadLevelAdditive(Preloader.perloader_int);
	}

}
