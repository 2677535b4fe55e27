/*
 * Decides the level's outcome each frame: four static corner flags, written by the corner trigger
 * scripts, mean a successful park when all are true, while a hit on a Collision-tagged object,
 * Timer.timeup or PauseScript.isPaused select the lose, time-up or pause screen in that priority.
 * Awake clears the corner flags, and Start adds four AudioSources to the main camera and shows the
 * driving UI. Whenever any end or pause screen is visible, Update stops the car, silences the
 * loops and sets isCollided and cameracontrol for other scripts.
 */
using UnityEngine;

[System.Serializable]
public class Car_parked : MonoBehaviour
{
    /// <summary>
    /// Each corner flag turns true when the PlayerCar enters that corner's trigger and false when
    /// anything else enters it; statics keep their values across scene loads, which is why Awake
    /// resets them.
    /// </summary>
    public static bool _lefttop;

    public static bool _leftbottom;

    public static bool _righttop;

    public static bool _rightbottom;

    /// <summary>
    /// OnCollisionEnter sets this true on a Collision-tagged contact and false on any other
    /// contact, so a later harmless contact clears it.
    /// </summary>
    public bool _collision;
    
    public static bool isCollided;

    public GameObject winscreen;

    public GameObject losescreen;

    public GameObject timeupscreen;

    public static bool cameracontrol = true;

    public GameObject congscreen;

    public GameObject pausescreen;

    public GameObject control;

    public int last_level =22;

    public GameObject timer;

    public GameObject MirrorFrame;

    public GameObject DriverBackCamera;

    public GameObject wheelController;

    public AudioSource audio_source;

    public AudioSource audio_source1;

    public AudioSource audio_source2;

    public AudioSource audio_source3;

    public AudioClip car_start;

    public AudioClip car_crash_clip;

    public AudioClip BG_clip;
	
	public AudioClip Acc;
	
	public GUITexture _Acc;


    public  void  Awake()
    {
        Input.multiTouchEnabled=true;
        _lefttop = false;
        _leftbottom = false;
        _righttop = false;
        _rightbottom = false;

    }

    // Use this for initialization
    public  void  Start()
    {
        audio_source= (AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource));
        audio_source.clip=car_start;
        audio_source.playOnAwake=false;
        audio_source.volume=0.7f;

        audio_source1=( AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof( AudioSource));
        audio_source1.clip=car_crash_clip;
        audio_source1.playOnAwake=false;

        audio_source2=(AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof( AudioSource));
        audio_source2.clip=BG_clip;
        audio_source2.playOnAwake=false;
        audio_source2.loop=true;
        audio_source2.volume=.7f;

		
		audio_source3= (AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource));
        audio_source3.clip=Acc;
        audio_source3.playOnAwake=false;
        audio_source3.loop=true;
        audio_source3.volume=0f;
		
		control.active=true;
		timer.active=true;
		
		
		
        losescreen.active=false;
        
        winscreen.active=false;

       timeupscreen.active=false;

       congscreen.active=false;
	   
	    MirrorFrame.active=true;
		
		wheelController.active=true;
		
		pausescreen.active=false;
        if(LevelSelectionManager.sound==true)
        {
            audio_source.PlayOneShot(car_start);
            audio_source2.Play();
			audio_source3.Play();
        }
    }

    // Update is called once per frame
    public  void  Update()
    {
		
		// Volume drops 0.1 each frame and rises 0.15 while moveCar is 1 or -1; AudioSource.volume
		// is clamped at 0, so from silence the first frame gives 0.15, then +0.05 per frame,
		// reaching the 0.65 cap after about 11 frames.
		audio_source3.volume=audio_source3.volume-0.1f;
		
		if(audio_source3.volume==0)
			audio_source3.volume=0;
		
		if(TouchControl.moveCar==1 || TouchControl.moveCar==-1)
		{
			audio_source3.volume=audio_source3.volume+.15f;
			
			if(audio_source3.volume>.65f)
				audio_source3.volume=.65f;
			
		}
        // A win needs all four flags true in the same frame; this branch is tested first, so it
        // outranks a collision, time-up or pause.
        if (Car_parked._leftbottom == true && Car_parked._lefttop == true && Car_parked._righttop == true && Car_parked._rightbottom == true )
        {
            wheelController.active=false;
            
            control.active = false;

            losescreen.active = false;

            timeupscreen.active = false;

            pausescreen.active=false;

            if (last_level == Application.loadedLevel)
            {
                congscreen.active = true;

                winscreen.active = false;
            }
            else
            {
                winscreen.active = true;

                congscreen.active = false;
            }

            // Progress is saved only when PlayerData.getLevel equals the loaded build index, so
            // replaying a level for which that does not hold leaves the saved level as it is.
            LevelManager.current_level=PlayerData.getLevelMode(Application.loadedLevel);

            if (PlayerData.getLevel()==Application.loadedLevel)
            {  
                PlayerData.SetLevel(PlayerData.getCurrentLevel(PlayerData.getCurrentNextLevel(LevelManager.current_level)));
            }

            (( Car_Controller)transform.GetComponent(typeof( Car_Controller))).enabled = false;

        }

        else if (_collision == true )

        {
		   wheelController.active=false;
            
            control.active = false;

            losescreen.active =true;

            winscreen.active = false;

            timeupscreen.active = false;

            pausescreen.active=false;

            transform.rigidbody.isKinematic=true;

            (( Car_Controller)transform.GetComponent(typeof( Car_Controller))).enabled = false;
        }

        

        else if (Timer.timeup == true)
        {
            wheelController.active=false;

            control.active = false;

            losescreen.active = false;

            winscreen.active = false;

            pausescreen.active=false;

            timeupscreen.active = true;
			
			 
			

            (( Car_Controller)transform.GetComponent(typeof( Car_Controller))).enabled = false;
        }

		else if(PauseScript.isPaused==true)
		{
			wheelController.active=false;

            control.active = false;

            losescreen.active = false;

            winscreen.active = false;

            timeupscreen.active = false;

            pausescreen.active=true;
		}

        else
        {   
            wheelController.active=true;
            
            control.active = true;

            congscreen.active = false;

            losescreen.active = false;

            winscreen.active = false;

            timeupscreen.active = false;
			
			if(PauseMenuScreen.restartClicked==false)
            pausescreen.active=false;
  
        }

		

        // Any visible end or pause screen halts the car every frame: kinematic body, moveCar 0,
        // timer and mirror views hidden, loops stopped.
        if (losescreen.active == true || winscreen.active == true || timeupscreen.active == true || congscreen.active==true || pausescreen.active==true)
        {
            isCollided=true;
            
            transform.rigidbody.isKinematic=true;
            TouchControl.moveCar=0;
            cameracontrol=false;
            timer.active = false;
            
            MirrorFrame.active=false;
			
			DriverBackCamera.active=false;

            audio_source2.Stop();
			
	  		audio_source3.Stop();
        }

        else
        {
            cameracontrol = true;

            timer.active = true;
        }

    }
    void OnCollisionEnter(Collision collision)
    {
    	print("aaa : "+collision.gameObject.name);
        // Only Collision-tagged objects count as a crash; _collision is set whatever the sound
        // setting, and the crash sound is skipped once the win screen is up.
        if(collision.gameObject.tag=="Collision")
        {

        if(LevelSelectionManager.sound==true)
        {
            audio_source2.Stop();
			
	  		audio_source3.Stop();
			
            if(winscreen.active==false)
				audio_source1.PlayOneShot(car_crash_clip);
        }
            _collision=true;
        }
        else

            _collision=false;
            
    }
}
