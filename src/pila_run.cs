using System;
using UnityEngine;

[Serializable]
public class pila_run : MonoBehaviour
{
	public float speed;

	public float max_timer;

	public float timer;

	private float tdt;

	public bool up;

	public bool right;

	private Vector3 pos;

	public Vector3 pos2;

	public virtual void Start()
	{
		// A saw whose timer starts at max_timer resets to where it was placed. A saw started
		// mid-cycle resets to pos2, so pos2 must be set for it.
		if (timer == max_timer)
		{
			pos = transform.localPosition;
		}
		else
		{
			pos = pos2;
		}
	}

	public virtual void Update()
	{
		tdt = Time.deltaTime;
		timer -= tdt;
		// right and up share one timer. Only the up motion snaps back to pos when the cycle
		// resets, so with both set the up block does the reset.
		if (right)
		{
			if (!(timer <= 0))
			{
				Vector3 vector = transform.position;
				vector.x += tdt * speed;
				transform.position = vector;
			}
			else
			{
				Vector3 vector2 = transform.position;
				vector2.x -= tdt * speed;
				transform.position = vector2;
			}
			if (!up && !(timer >= 0f - max_timer))
			{
				timer = max_timer;
			}
		}
		if (!up)
		{
			return;
		}
		// Moves up first, then down, the reverse of the key's bob.
		if (!(timer <= 0))
		{
			Vector3 vector3 = transform.position;
			vector3.y += tdt * speed;
			transform.position = vector3;
		}
		else
		{
			Vector3 vector4 = transform.position;
			vector4.y -= tdt * speed;
			transform.position = vector4;
		}
		if (!(timer >= 0f - max_timer))
		{
			timer = max_timer;
			transform.localPosition = pos;
		}
	}

	public virtual void Main()
	{
	}
}
