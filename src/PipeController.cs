/*
 * Keeps this object facing directly away from target every frame.
 */
using UnityEngine;

[System.Serializable]
public class PipeController : MonoBehaviour {

	public Transform target;

	public void Update(){

		transform.LookAt (target);

		transform.Rotate (new Vector3(0, -180, 0));
	}
}
