/*
 * Orbits this camera around target at a fixed distance in response to touch drags, keeping pitch
 * within yMinLimit..yMaxLimit; it ignores drags while TouchControl.controle_active is set.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class Camera_rotation : MonoBehaviour {

	public Transform target;
	public float distance;
	public float xSpeed;
	public float ySpeed;
	
	public int yMinLimit;
	public int yMaxLimit;
	
	private float x;
	private float y;

	public int xsign = 1;

	public Camera_rotation()
	{
		distance = 10.0f;
		xSpeed = 250.0f;
		ySpeed = 120.0f;
		
		yMinLimit = -20;
		yMaxLimit = 80;

		xsign = 1;
	}
	
	public void Start () {
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}
	
	public void LateUpdate () {

		if(!TouchControl.controle_active){

		Vector3 transformUpVector = transform.TransformDirection(Vector3.up); 

		Vector3 targetUpVector = target.transform.TransformDirection( Vector3.up );

		// xsign becomes -1 when the camera's up points against target's up, which reverses the
		// effect of horizontal drags.
		if (Vector3.Dot(transformUpVector, targetUpVector) >= 0)		
		xsign = 1;
		
		else 
		xsign = -1;

		foreach(Touch touch in Input.touches) {
			
			if(touch.phase == TouchPhase.Moved)
			{
					// Drags accumulate into x and y. For example, a 10-pixel horizontal move adds
					// 10 * 250 * 0.02 = 50 degrees of yaw.
					x += xsign * touch.deltaPosition.x * xSpeed * 0.02f;
					y -= touch.deltaPosition.y * ySpeed * 0.02f;
					
					y = ClampAngle(y, yMinLimit, yMaxLimit);
					
					Quaternion rotation = Quaternion.Euler(y, x, 0);
					
					// Places the camera distance units back from target along the rotated view
					// direction.
					Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
					
					transform.rotation = rotation;
					transform.position = position;

			}
		}
		}
	}
	
	/// <summary>
	/// Wraps the angle by one turn only when it is beyond plus or minus 360, then clamps it. For
	/// example, 400 becomes 40, which lies inside -20..80.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
