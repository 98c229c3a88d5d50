/*
 * Shuttles the object along x on a timer cycle, moving forward while timer is between 0 and
 * ResetTime, moving back while it is negative, and snapping to ResetX when it passes -ResetTime.
 */
using UnityEngine;

public class PlatformShuttle : MonoBehaviour {
	public int storona;
	public float ResetX;
	public float timer;
	public float ResetTime;
	public bool kaskad;
	public float CascadeDelay;
	public float speed;

	void Start () {
		if(ResetTime == 0) ResetTime = 0.5f;
		if(speed == 0) speed = 0.1f;
		timer = ResetTime;
		// The cascade delay lengthens only the first cycle; while timer is above ResetTime,
		// neither move branch runs, so the platform waits.
		if(kaskad) timer = ResetTime + CascadeDelay;
	}

	void Update () {
		timer -= Time.deltaTime;
		
		if(timer < -ResetTime) {
			timer = ResetTime;
			Vector3 pos = this.transform.position;
			pos.x = ResetX;
			this.transform.position = pos;
			}
		
		if(timer > 0 && timer < ResetTime) {
			Vector3 pos1 = this.transform.position;
			pos1.x += speed * Time.deltaTime * storona;
			this.transform.position = pos1;
			}
		
		if(timer < 0) {
			Vector3 pos2 = this.transform.position;
			pos2.x -= speed * Time.deltaTime * storona;
			this.transform.position = pos2;
			}
	}
}
