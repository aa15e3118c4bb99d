/*
 * Handles the player's body entering this enemy's trigger during a run. If the player is not
 * attacking, the enemy strikes and the run ends. If the player is attacking, the enemy dies and
 * slides away. It reads GestureDetection.hitting and writes the shared run flags
 * GestureDetection.jumping, PONMenu.playing and PONMenu.first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Assassincollider : MonoBehaviour
{
	public AudioClip manSound;

	public AudioClip kickSound;

	public AudioClip assassin_cry;

	public AudioClip assassin_attack;

	public AudioClip dagger;

	public GameObject iRadar;

	/// <summary>
	/// Set once the enemy has died, so later contacts neither kill it again nor end the run.
	/// </summary>
	public bool killed;

	public Assassincollider()
	{
	}

	public virtual void Start()
	{
		killed = false;
	}

	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (((UnityEngine.Object)other.gameObject).name == "Bip01 Pelvis" && PONMenu.playing)
		{
			// True only when the player is not attacking and the enemy is not already dead.
			if (!(GestureDetection.hitting || killed))
			{
				((UnityEngine.Component)this).audio.volume = 1f;
				((UnityEngine.Component)this).audio.PlayOneShot(assassin_attack);
				((UnityEngine.Component)this).audio.PlayOneShot(dagger);
				((UnityEngine.Component)this).gameObject.animation.Play("attack");
				((UnityEngine.Component)this).gameObject.animation.PlayQueued("idle");
				((UnityEngine.Component)this).audio.PlayOneShot(manSound);
				GestureDetection.jumping = false;
				// Clearing playing makes every trigger script that checks PONMenu.playing ignore
				// any further contact.
				PONMenu.playing = false;
				PONMenu.first = false;
				if (iRadar != null)
				{
					iRadar.animation.CrossFade("death", 1f);
				}
			}
			else
			{
				if (GestureDetection.hitting)
				{
					if (!killed)
					{
						killed = true;
						((UnityEngine.Component)this).audio.volume = 1f;
						((UnityEngine.Component)this).audio.PlayOneShot(assassin_cry);
						((UnityEngine.Component)this).gameObject.animation.Play("death");
						// Pushes the enemy 8 units along +z in 0.1 seconds, starting from where it
						// stands now.
						StartCoroutine_Auto(MoveObject(((UnityEngine.Component)this).transform, ((UnityEngine.Component)this).transform.position, new Vector3(((UnityEngine.Component)this).transform.position.x, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z + 8f), 0.1f));
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
