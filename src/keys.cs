/*
 * Moves a key down and up on a timer. When the hero comes within 2 units, it removes the key and,
 * with destroy set, up to six linked objects. Start records the starting height that each cycle
 * snaps back to, and Main must find the hero before Update runs.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class keys : MonoBehaviour
{
	private GameObject hero;

	public GameObject @object;

	public GameObject object2;

	public GameObject object3;

	public GameObject object4;

	public GameObject object5;

	public GameObject object6;

	public bool destroy;

	public float speed;

	public float max_timer;

	public float timer;

	private float tdt;

	private float y;

	public virtual void Start()
	{
		y = transform.position.y;
	}

	public virtual void Update()
	{
		tdt = Time.deltaTime;
		timer -= tdt;
		// With max_timer 1 and speed 2, the key sinks 2 units while timer is above 0. It rises
		// until timer passes -1, then timer and height reset.
		if (!(timer <= 0))
		{
			Vector3 vector = transform.position;
			vector.y -= tdt * speed;
			transform.position = vector;
		}
		else
		{
			Vector3 vector2 = transform.position;
			vector2.y += tdt * speed;
			transform.position = vector2;
		}
		if (!(timer >= (0f - max_timer)))
		{
			timer = max_timer;
			Vector3 vector3 = transform.position;
			vector3.y = y;
			transform.position = vector3;
		}
		if (!(Vector3.Distance(hero.transform.position, transform.position) >= 2f))
		{
			if (destroy)
			{
				// @object must be set whenever destroy is true; the other five may be left empty.
				UnityEngine.Object.Destroy(@object.gameObject);
				if (object2 != null)
				{
					UnityEngine.Object.Destroy(object2.gameObject);
				}
				if (object3 != null)
				{
					UnityEngine.Object.Destroy(object3.gameObject);
				}
				if (object4 != null)
				{
					UnityEngine.Object.Destroy(object4.gameObject);
				}
				if (object5 != null)
				{
					UnityEngine.Object.Destroy(object5.gameObject);
				}
				if (object6 != null)
				{
					UnityEngine.Object.Destroy(object6.gameObject);
				}
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
		hero = GameObject.Find("hero");
	}
}
