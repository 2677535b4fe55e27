/*
 * Adds two AudioSources to its own object at start and sets the background clip on the first;
 * nothing here starts playback.
 */
using UnityEngine;

[System.Serializable]
public class LevelAudio : MonoBehaviour
{
    public AudioSource audio_source;

    public AudioSource audio_source1;

    public AudioClip bg_clip;

    public AudioClip start_clip;

    public AudioClip car_crash_clip;

    // Use this for initialization
    public  void  Start()
    {
        
        audio_source = ( AudioSource)gameObject.AddComponent(typeof( AudioSource));
        audio_source1 = ( AudioSource)gameObject.AddComponent(typeof( AudioSource));
        // The audio property returns the object's first AudioSource, which is audio_source itself
        // when the object had none before Start.
        audio_source.audio.clip= bg_clip;
    }
    
    // Update is called once per frame
    public  void  Update()
    {
        
    }
}
