/*
 * Cycles this renderer's material color between colorStart and colorEnd and back, taking duration
 * seconds for each leg.
 */
using UnityEngine;

[System.Serializable]
public class ColoreChanging : MonoBehaviour {

	public Color colorStart;

	public Color colorEnd; 

	public float duration;

	public ColoreChanging()
	{
		colorStart = Color.red;
		colorEnd = Color.yellow;
		duration = 1.0F;
	}

	public void Update(){
		// For example, with duration 1 and Time.time 1.5, PingPong gives 0.5, so the color sits
		// halfway between the two.
		float time = Mathf.PingPong( Time.time, duration ) / duration;

		renderer.material.color = Color.Lerp(colorStart, colorEnd, time);
	}
}
