/*
 * A click on camera_gui toggles between the scene camera and the pair of driver cameras. It also
 * swaps which directional arrow is shown and publishes the choice in the static
 * driverBackCameraActive.
 */
using UnityEngine;


[System.Serializable]
public class Change_camera : MonoBehaviour {

	public GameObject camera_driver;

	public GameObject camera_driver_back;

	public GameObject camera_scene;

	public GUITexture camera_gui;

	public GameObject GameDirectionalArrow; 
	public GameObject DiverDirectionalArrow;
	
	public AudioClip audio_clip;

	public static bool driverBackCameraActive;

	/// <summary>
	/// Sets the starting view: scene camera and game arrow on, both driver cameras and the driver
	/// arrow off.
	/// </summary>
	public void Awake () {

		camera_scene.active = true;

		GameDirectionalArrow.active = true;
		DiverDirectionalArrow.active = false;

		camera_driver.active = false;

		camera_driver_back.active = false;

		driverBackCameraActive = false;
	}
	
	public void Start () {
	}
	
	public void Update () {

		if (Input.GetMouseButtonDown (0) && camera_gui.HitTest (Input.mousePosition)) {

			if (LevelSelectionManager.sound == true)
			audio.PlayOneShot(audio_clip);

				// The scene camera's current state decides which way to switch, so each click
				// flips the whole set together.
				if (camera_scene.active == true) {
					camera_driver.active = true;
					GameDirectionalArrow.active = false; 
					DiverDirectionalArrow.active = true;
					camera_driver_back.active = true;
					camera_scene.active = false;
					driverBackCameraActive = true;
				} else {
					camera_scene.active = true;
					GameDirectionalArrow.active = true; 
					DiverDirectionalArrow.active = false;
					camera_driver.active = false;
					camera_driver_back.active = false;
					driverBackCameraActive = false;
				}
		}
	}
}
