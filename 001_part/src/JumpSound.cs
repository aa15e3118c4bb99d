/*
 * Plays angrySound at volume 0.2 once each time GestureDetection.jumping turns from false to true;
 * previousJump holds the previous frame's value to detect that change.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class JumpSound : MonoBehaviour
{
	public AudioClip angrySound;

	public bool previousJump;

	public JumpSound()
	{
	}

	public virtual void Start()
	{
		((UnityEngine.Component)this).audio.clip = angrySound;
	}

	public virtual void Update()
	{
		if (GestureDetection.jumping && !previousJump)
		{
			((UnityEngine.Component)this).audio.volume = 0.2f;
			((UnityEngine.Component)this).audio.Play();
		}
		previousJump = GestureDetection.jumping;
	}

	public virtual void Main()
	{
	}
}
