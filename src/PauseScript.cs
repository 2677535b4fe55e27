/*
 * Applies the shared isPaused flag every frame: paused stops game time and shows the pause screen
 * unless a restart was clicked, unpaused restores time and hides it.
 */
using UnityEngine;

[System.Serializable]
public class PauseScript : MonoBehaviour
{
     public static bool isPaused=false;
        public GameObject pausescreen;
		public GameObject mirrorframe;
		public GameObject driverbackcamera;
    // Use this for initialization
    public  void  Start()
    {
       // Statics keep their values across scene loads, so each load starts unpaused.
       isPaused=false;	

    }
    
    // Update is called once per frame
    public  void  Update()
    {
    if(isPaused==true && PauseMenuScreen.restartClicked==false){
    Time.timeScale=0;
    pausescreen.active=true;
	if(Change_camera.driverBackCameraActive==true)
		driverbackcamera.active=false;
   }
   else if(isPaused==false){
	Time.timeScale=1;
   		pausescreen.active=false;
		// Mirror views return only while Car_parked.isCollided is false, meaning no end screen has
		// shown.
		if(Car_parked.isCollided==false){
			if(Change_camera.driverBackCameraActive==true)
				mirrorframe.active=true;
			if(Change_camera.driverBackCameraActive==true)
				driverbackcamera.active=true;
		}
   }

    }
}
