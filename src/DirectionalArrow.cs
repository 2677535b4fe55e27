/*
 * Points this object at targetGameObject, turns it by -90 degrees of yaw, and copies the resulting
 * rotation to Arrow.
 */
using UnityEngine;

[System.Serializable]
public class DirectionalArrow : MonoBehaviour {
	
	public GameObject targetGameObject;

	public Transform Arrow;

	public void Update () {

		transform.LookAt (targetGameObject.transform); 
		transform.Rotate (new Vector3(0, -90, 0));
		Arrow.rotation = transform.rotation;
	}
}
