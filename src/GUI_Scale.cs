/*
 * Pulses the main camera's orthographic size, shrinking it at speed units per second while timer
 * is positive and growing it afterwards.
 */
using UnityEngine;

public class GUI_Scale : MonoBehaviour {
	public float speed;
	public float max_timer;
	public float timer;
	private float tdt;

	void Start () {

	}

	void Update () {
		tdt = Time.deltaTime;
		timer -= tdt;
		if(timer > 0)Camera.mainCamera.orthographicSize = Camera.mainCamera.orthographicSize - tdt * speed;
			else Camera.mainCamera.orthographicSize = Camera.mainCamera.orthographicSize + tdt * speed;
		// Once timer drops below -max_timer, the cycle restarts and the size snaps back to 10.
		if(timer < -max_timer) {timer = max_timer; Camera.mainCamera.orthographicSize = 10;}
	}
}
