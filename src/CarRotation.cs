/*
 * Spins this object about its own up axis at rotation_speed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class CarRotation : MonoBehaviour {

	public float rotation_speed;

	public void Start () {
	}
	
	public void Update () {
	
		transform.Rotate(Vector3.up * rotation_speed * Time.deltaTime);
	}
}
