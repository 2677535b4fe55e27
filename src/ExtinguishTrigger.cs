/*
 * When an object named Player_car enters this trigger, a timed sequence starts. Water, the stopper
 * and pipe aiming switch on, the level timer is disabled, and the view moves to camera2, which
 * rolls. After 5 seconds the fires stop and parking appears. Two seconds later the water stops and
 * camera1 returns, and two seconds after that the water objects are switched off.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ExtinguishTrigger : MonoBehaviour {

	public Transform camera1;

	public Transform camera2;

	public Transform stopper;

	public Transform water1;

	public Transform water2;

	public List<ParticleEmitter> fire = new List<ParticleEmitter>();

	public Transform parking;

	public Transform parkingTarget;

	public Transform arrow1;

	public Transform arrow2;

	public Transform glow;

	public Timer timer;

	public void Start(){

		parking.gameObject.active = false;

		// Requires a scene object named Timer that carries a Timer component.
		timer = (Timer)GameObject.Find("Timer").GetComponent (typeof(Timer));
	}

	public void OnTriggerEnter(Collider trigger){
		if (trigger.transform.name == "Player_car") {

			TweekObjects(true);

			StartCoroutine (CameraAnimation(true, 0.1f));

			// StopFire starts StopWaterEmit, which starts DeactivateEverything, so the sequence
			// from entry to shutdown takes about 9 seconds.
			StartCoroutine (StopFire(5));

			parking.gameObject.active = false;

			glow.gameObject.active = false;

			timer.enabled = false;
		}
	}

	public IEnumerator StopFire(float time){
		yield return new WaitForSeconds(time);

		for(int i = 0;i < fire.Count;i ++)
			fire[i].emit = false;

		StartCoroutine (StopWaterEmit(2));

		parking.gameObject.active = true;
	}

	public IEnumerator StopWaterEmit(float time){
		yield return new WaitForSeconds(time);
		
		StartCoroutine (CameraAnimation(false, 3f));
		
		((ParticleEmitter)water1.GetComponent (typeof(ParticleEmitter))).emit = false;
		
		((ParticleEmitter)water2.GetComponent (typeof(ParticleEmitter))).emit = false;
		
		StartCoroutine (DeactivateEverything (2));
	}

	/// <summary>
	/// Switches the stopper, both water objects and the PipeController on each water object's
	/// parent together; each of those parents must carry that component.
	/// </summary>
	public void TweekObjects (bool flag){
		stopper.active = flag;

		water1.active = flag;

		water2.active = flag;

		((PipeController)water1.transform.parent.GetComponent (typeof(PipeController))).enabled = flag;

		((PipeController)water2.transform.parent.GetComponent (typeof(PipeController))).enabled = flag;
	}

	public IEnumerator DeactivateEverything(float time){
		yield return new WaitForSeconds(time);

		TweekObjects (false);
	}

	public IEnumerator CameraAnimation(bool flag, float time) {

		if (flag) {

			camera1.active = false;

			camera2.active = true;

			yield return new WaitForSeconds(time);

			Quaternion rot;

			Vector3 angle;

			// Forty steps of 0.2 degrees roll camera2 by 8 degrees in total. Each wait is shorter
			// than a frame, so the roll advances about one step per frame.
			for(int i = 0;i < 40 ;i ++){

				angle = new Vector3 (camera2.transform.eulerAngles.x, camera2.transform.eulerAngles.y, camera2.transform.eulerAngles.z + 0.2f);

				rot = Quaternion.Euler(angle);

				camera2.transform.Rotate(0, 0, 0.2f);

				yield return new WaitForSeconds(0.003f);
			}

		} else {

			camera2.active = false;

			camera1.active = true;
		}
	}
}
