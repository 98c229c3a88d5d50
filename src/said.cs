using System;
using UnityEngine;

[Serializable]
public class said : MonoBehaviour
{
	public float timer;
	public int number;
	private float tg;
	public UnityEngine.GameObject s1;
	public UnityEngine.GameObject s2;
	public UnityEngine.GameObject s3;
	public UnityEngine.GameObject s4;
	public UnityEngine.GameObject s5;
	public UnityEngine.GameObject s6;
	public UnityEngine.GameObject s7;
	public UnityEngine.GameObject s8;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		// While the timer runs the object sits at local height 0; once it reaches zero it is
		// parked at height 555.
		if (!(this.timer <= 0)) {
			this.timer -= UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 shown = this.transform.localPosition;
			shown.y = 0;
			this.transform.localPosition = shown;
		} else {
			UnityEngine.Vector3 hidden = this.transform.localPosition;
			hidden.y = 555;
			this.transform.localPosition = hidden;
		}
		// The integer Y rotation selects the speech object: 1 to 8 map to s1 to s8, anything else
		// shows none.
		this.number = (int)this.transform.eulerAngles.y;
		if (this.number >= 1 && this.number <= 8) {
			UnityEngine.GameObject[] speeches = { this.s1, this.s2, this.s3, this.s4, this.s5, this.s6, this.s7, this.s8 };
			UnityEngine.GameObject speech = speeches[this.number - 1];
			// The timer is set to 2.5 seconds only once per selection; the flag stays at 1 until
			// the timer runs out.
			if (this.tg == 0) {
				this.timer = 2.5f;
				this.tg = 1;
			}
			speech.transform.position = this.transform.position;
			// Once the timer runs out (reaches zero), the speech object moves to height 999 and the
			// rotation is zeroed, ending the selection.
			if (!(this.timer > 0)) {
				UnityEngine.Vector3 away = speech.transform.position;
				away.y = 999;
				speech.transform.position = away;
				UnityEngine.Vector3 rotation = this.transform.eulerAngles;
				rotation.y = 0;
				this.transform.eulerAngles = rotation;
				this.tg = 0;
			}
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
