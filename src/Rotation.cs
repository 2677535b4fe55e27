/*
 * Spins the object about its own up axis every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Rotation : MonoBehaviour
{
	public int speed;
	
	public Rotation()
	{
		speed = 20;
	}
	
	public virtual void Update()
	{
		// Negated, so speed gives degrees per second in reverse.
		transform.Rotate(-(Vector3.up * speed * Time.deltaTime));
	}
	
	public virtual void Main()
	{
	}
}
