/*
 * When it hits a collider tagged "rock", stops two particle emitters, starts the third, and
 * removes this object five seconds later.
 */
using UnityEngine;

public class fire : MonoBehaviour {
	public GameObject part1;
	public GameObject part2;
	public GameObject part3;

	void Start () {

	}

	void Update () {

	}

	void OnCollisionEnter(Collision other) {
		if(other.collider.tag == "rock") {
			Destroy(this.gameObject, 5);
			part1.particleEmitter.emit = false;
			part2.particleEmitter.emit = false;
			part3.particleEmitter.emit = true;
			// Disabling the collider keeps this branch from running again during the five-second
			// delay.
			this.gameObject.collider.enabled = false;
		}
	}
}
