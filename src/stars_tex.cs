/*
 * Holds four star textures as serialized fields; its methods do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class stars_tex : MonoBehaviour
{
	public Texture2D star0;

	public Texture star1;

	public Texture star2;

	public Texture star3;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
