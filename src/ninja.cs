/*
 * Plays a named animation clip through the object's legacy Animation component; Main does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class ninja : MonoBehaviour
{
	public virtual void PlayAnimationClip (string anim)
	{
		this.animation.Play(anim);
	}
	
	public virtual void Main ()
	{
	}
	
}
