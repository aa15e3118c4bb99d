/*
 * Plays the paw clip once at full volume when the object starts at a z greater than 0; nothing
 * happens after that.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class LionPaws : MonoBehaviour
{
	public AudioClip paw;

	public LionPaws()
	{
	}

	public virtual void Start()
	{
		if (!(((UnityEngine.Component)this).transform.position.z <= 0f))
		{
			((UnityEngine.Component)this).audio.volume = 1f;
			((UnityEngine.Component)this).audio.PlayOneShot(paw);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
