/*
 * Turns touches on six named on-screen controls into driving input for Player_car's
 * Car_Controller. Each control sets a direction in TouchControl.moveCar, sets torque and speed
 * limits, and eases a gauge arrow toward a matching angle. It also sets the static
 * TouchControl.controle_active, which the camera scripts read so they ignore drags while a control
 * is held. Update runs the touch path, and ForUnityEditor holds the same logic driven by the
 * mouse.
 */
using UnityEngine;

[System.Serializable]
public class RayCastController : MonoBehaviour {

	public Camera cam1;

	public Transform Arrow;

	public Rigidbody boat;

	public Car_Controller carControllerScript;

	public Transform carControllerTransform;

	public RayCastController() {

		// Because the controller starts stopped, the first frame sets moveCar to 0 and eases the
		// arrow to neutral.
		isStop = true;

	}

	/// <summary>
	/// Cleared when a touch hits a control; set when it hits anything else or is canceled. While it
	/// is set, moveCar is forced to 0.
	/// </summary>
	public bool isStop;

	public void Awake() {

		Input.multiTouchEnabled = true;
	}

	public void Start() {

		// Requires a scene object named Player_car that carries a Car_Controller component.
		carControllerTransform = GameObject.Find ("Player_car").transform;

		carControllerScript = (Car_Controller)carControllerTransform.GetComponent(typeof(Car_Controller));

		

		TouchControl.controle_active = false;

	}

	public void Update() {

		ForAndroidDevice ();
	}

	public void ForUnityEditor(){
		
		// Acts only while the left button is held, casting a ray from cam1 through the pointer for
		// up to 100 units.
		if (Input.GetMouseButton (0)) {
			
			Ray ray = cam1.camera.ScreenPointToRay (Input.mousePosition);
			
			RaycastHit hit = new RaycastHit ();
			
			if (Physics.Raycast (ray, out hit, 100)) {					
				
				// Hitting any of the six controls claims control and starts the car's
				// RigidbodyKinematic coroutine with false. Hitting any other collider releases
				// control, starts that coroutine with true, and marks the car stopped.
				if (hit.collider.name == "ForwardFull" || hit.collider.name == "ForwardHalf" || hit.collider.name == "ForwardSlow" || hit.collider.name == "ReverseFull" || hit.collider.name == "ReverseHalf" || hit.collider.name == "ReverseSlow") {
					
					TouchControl.controle_active = true;

					StartCoroutine (carControllerScript.RigidbodyKinematic(0.01f, false));
					
					isStop = false;
				} else {
					
					TouchControl.controle_active = false;

					StartCoroutine (carControllerScript.RigidbodyKinematic(1f, true));

					isStop = true;
				}				
				
				
				// Forward settings per control: Full gives torque 35 and top speed 25, Half gives
				// 30 and 20, and Slow gives 20 and 15, with arrow yaw 60, 90 and 115.
				if (hit.collider.name == "ForwardFull") {
					
					TouchControl.moveCar = 1;
					
					carControllerScript.maxtorque = 35;
					
					carControllerScript.topspeed = 25;
					
					// Slerp by deltaTime times 2 moves the arrow part of the way on each frame
					// that the control stays held.
					Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 60, 270), Time.deltaTime * 2); 
				}
				
				else if (hit.collider.name == "ForwardHalf") {
					
					TouchControl.moveCar = 1;
					
					carControllerScript.maxtorque = 30;
					
					carControllerScript.topspeed = 20;
					
					Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 90, 270), Time.deltaTime * 2); 
				}
				
				else if (hit.collider.name == "ForwardSlow") {
					
					TouchControl.moveCar = 1;
					
					carControllerScript.maxtorque = 20;
					
					carControllerScript.topspeed = 15;
					
					Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 115, 270), Time.deltaTime * 2); 
				}
				
				// Reverse controls set maxreversespeed instead of topspeed: Full gives 20 and 15,
				// Half gives 15 and 10, and Slow gives 10 and 8, with arrow yaw 300, 270 and 245.
				if (hit.collider.name == "ReverseFull") {
					
					TouchControl.moveCar = -1;
					
					carControllerScript.maxtorque = 20;
					
					carControllerScript.maxreversespeed = 15;
					
					Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 300, 270), Time.deltaTime * 2); 
				} else if (hit.collider.name == "ReverseHalf") {
					
					TouchControl.moveCar = -1;
					
					carControllerScript.maxtorque = 15;
					
					carControllerScript.maxreversespeed = 10;
					
					Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 270, 270), Time.deltaTime * 2); 
				} else if (hit.collider.name == "ReverseSlow") {
					
					TouchControl.moveCar = -1;
					
					carControllerScript.maxtorque = 10;
					
					carControllerScript.maxreversespeed = 8;
					
					Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 245, 270), Time.deltaTime * 2); 
				}
			}
		} 
		
		else {
			// Releasing the button clears controle_active and eases the arrow to 180 but leaves
			// isStop unchanged, so moveCar keeps its last value unless the car is stopped.
			TouchControl.controle_active = false;
			
			Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 180, 270), Time.deltaTime * 2);
		}
		
		// Here the stop check runs last, so hitting a non-control collider zeroes moveCar in the
		// same frame.
		if (isStop) {
			
			TouchControl.moveCar = 0;
			
			Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 180, 270), Time.deltaTime * 2);
		}
	}

	public void ForAndroidDevice(){

		// Here the stop check runs before the touches are read, so a stop set by this frame's
		// touches takes effect on the next frame.
		if (isStop) {

			TouchControl.moveCar = 0;

			Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 180, 270), Time.deltaTime * 2);
		}

		// Touches are handled in order, so when several of them hit controls, the last one's
		// settings win for that frame.
		foreach (Touch touch in Input.touches) {

			Debug.Log ("touch : " + touch.phase);

			Ray ray = cam1.camera.ScreenPointToRay (touch.position);

			RaycastHit hit = new RaycastHit ();

			if (Physics.Raycast (ray, out hit, 100)) {

				// The test lists every touch phase, so any touch with a hit reaches the control
				// check. For example, a Moved touch on ForwardHalf sets controle_active and clears
				// isStop; the code below then sets moveCar to 1, maxtorque to 30 and topspeed to
				// 20.
				if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Ended ||touch.phase == TouchPhase.Stationary ||touch.phase == TouchPhase.Moved ||touch.phase == TouchPhase.Canceled) {

					Debug.Log ("hit : " + hit.collider.name);

					if (hit.collider.name == "ForwardFull" || hit.collider.name == "ForwardHalf" || hit.collider.name == "ForwardSlow" || hit.collider.name == "ReverseFull" || hit.collider.name == "ReverseHalf" || hit.collider.name == "ReverseSlow") {

						TouchControl.controle_active = true;

						// Unlike the mouse path, this path makes the rigidbody non-kinematic
						// directly instead of going through RigidbodyKinematic.
						carControllerScript.gameObject.rigidbody.isKinematic = false;

						isStop = false;

					} 

					else {

						TouchControl.controle_active = false;

						isStop = true;
					}
				}

				// Ended and Canceled touches apply no settings. An Ended touch on a control still
				// leaves isStop false, so moveCar keeps its last value.
				if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended) {
					
					if (hit.collider.name == "ForwardFull") {
						
						TouchControl.moveCar = 1;
						
						carControllerScript.maxtorque = 35;
						
						carControllerScript.topspeed = 25;
						
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 60, 270), Time.deltaTime * 2); 
					}
					
					else if (hit.collider.name == "ForwardHalf") {
						
						TouchControl.moveCar = 1;
						
						carControllerScript.maxtorque = 30;
						
						carControllerScript.topspeed = 20;
						
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 90, 270), Time.deltaTime * 2); 
					}
					
					else if (hit.collider.name == "ForwardSlow") {
						
						TouchControl.moveCar = 1;
						
						carControllerScript.maxtorque = 20;
						
						carControllerScript.topspeed = 15;
						
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 115, 270), Time.deltaTime * 2); 
					}	
					
					if (hit.collider.name == "ReverseFull") {
						
						TouchControl.moveCar = -1;
						
						carControllerScript.maxtorque = 20;
						
						carControllerScript.maxreversespeed = 15;
						
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 300, 270), Time.deltaTime * 2); 
					} else if (hit.collider.name == "ReverseHalf") {
						
						TouchControl.moveCar = -1;
						
						carControllerScript.maxtorque = 15;
						
						carControllerScript.maxreversespeed = 10;
						
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 270, 270), Time.deltaTime * 2); 
					} else if (hit.collider.name == "ReverseSlow") {
						
						TouchControl.moveCar = -1;
						
						carControllerScript.maxtorque = 10;
						
						carControllerScript.maxreversespeed = 8;
						
						Arrow.localRotation = Quaternion.Slerp (Arrow.localRotation, Quaternion.Euler (0, 245, 270), Time.deltaTime * 2); 
					}
				} 
				else if(touch.phase == TouchPhase.Canceled){

					// A Canceled touch releases control and forces isStop, even if the branch above
					// set them, so the next frame sets moveCar 0.
					TouchControl.controle_active = false;

					isStop = true;
				}
			}
		}
	}
}
