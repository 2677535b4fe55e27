/*
 * Copies Player_plane's world rotation onto this object every frame.
 */
using UnityEngine;

[System.Serializable]
public class Arrow_parent : MonoBehaviour {
	
	public Transform Player_plane;

	public void Start () {

	}
	
	public void Update () {
		transform.rotation = Player_plane.rotation;
	}
}
