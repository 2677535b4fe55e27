/*
 * While the static isRotate flag is set, eases this object's local yaw toward angleY; while it is
 * clear, eases the yaw back toward zero.
 */
using UnityEngine;


[System.Serializable]
public class CameraRotate : MonoBehaviour {

	public static bool isRotate;

	public float rotationSpeed;

	public float angleY;

	public void Start () {
		rotationSpeed = 2;

		// angleY is fixed once, 90 degrees below the starting world yaw.
		angleY = transform.eulerAngles.y - 90;
	}

	public void Update () {

		if (isRotate) {
			var desiredRotationQ = Quaternion.Euler (new Vector3 (transform.localEulerAngles.x, angleY, transform.localEulerAngles.z));

			// Slerp by deltaTime times 2 covers a share of the remaining gap each frame, so the
			// turn slows as it nears its target.
			transform.localRotation = Quaternion.Slerp (transform.localRotation, desiredRotationQ, Time.deltaTime * rotationSpeed);
		} else if (isRotate == false) {
			var desiredRotationQ = Quaternion.Euler (new Vector3 (transform.localEulerAngles.x, 0, transform.localEulerAngles.z));

			transform.localRotation = Quaternion.Slerp (transform.localRotation, desiredRotationQ, Time.deltaTime * rotationSpeed);
		}
	}
}
