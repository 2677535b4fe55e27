/*
 * Turns this object about its up axis in response to single-finger horizontal drags inside a
 * central screen band, but only while TouchControl.controle_active is false; UnityEditor is a
 * mouse variant that turns a fixed step per frame.
 */
using UnityEngine;

[System.Serializable]
public class CameraOrbit : MonoBehaviour {

	private float h = 0;
	
	private float v = 0;

	private float horozontalSpeed;
	
	private float verticalSpeed;

	public CameraOrbit()
	{
		horozontalSpeed = 2;
		verticalSpeed = 2;
	}
	
	public void Update() {
		if (Input.touchCount == 1) {

			Touch t = Input.GetTouch(0);

			Vector2	p = Input.GetTouch(0).position;

			// The band leaves out a sixth of each edge. On a 1200-pixel-wide screen only x
			// strictly between 200 and 1000 counts, and height is limited the same way.
			if (!(p.x <= Screen.width / 6 || p.x >= Screen.width / 3 * 2.5f ||p.y <= Screen.height / 6 || p.y >= Screen.height / 3 * 2.5f) && t.phase == TouchPhase.Moved && !TouchControl.controle_active) {

				float xAxisValue = verticalSpeed * t.deltaPosition.x;

				transform.Rotate (h,0f,0f);
				
				float yAxisValue = horozontalSpeed * t.deltaPosition.y;
				
				transform.Rotate (0f,xAxisValue,0f);
			}
		}
	}

	public void UnityEditor(){

		Vector2	p = Input.mousePosition;

		if (!(p.x <= Screen.width / 6 || p.x >= Screen.width / 3 * 2.5f ||p.y <= Screen.height / 6 || p.y >= Screen.height / 3 * 2.5f)) {
			if (Input.GetMouseButton(0))
			{
				
				// Each frame the button is held, the object turns verticalSpeed (2) degrees,
				// however the mouse moves.
				float xAxisValue = verticalSpeed * 1;
				
				transform.Rotate (h,0f,0f);
				
				float yAxisValue = horozontalSpeed * 1;
				
				transform.Rotate (0f,xAxisValue,0f);
			}	
		}
	}
}
