/*
 * Decides what happens when the player's body touches this beast's trigger. If the player's avatar
 * is playing its "Attack" animation, the Dog dies and LionContainer slides away. Otherwise the Dog
 * attacks, the run ends and UpdaterScript.carSpeed drops to 0. Either way this trigger's own
 * collider is then switched off, so each instance resolves at most one contact.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class ColliderDogResult : MonoBehaviour
{
	public AudioClip ticSound;

	public AudioClip kickSound;

	public AudioClip lion_death;

	public GameObject Dog;

	public GameObject iRadar;

	public GameObject LionContainer;

	public bool killed;

	public ColliderDogResult()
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
		Debug.Log((object)Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition("TRIGGER ", ((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name), " with "), ((UnityEngine.Object)other.gameObject).name));
		if (((UnityEngine.Object)other.gameObject).name == "Bip01 Pelvis" && PONMenu.playing)
		{
			Debug.Log((object)"Touch ");
			// The attack is read straight from iRadar's animation state rather than from
			// GestureDetection.hitting.
			if (iRadar.animation.IsPlaying("Attack"))
			{
				killed = true;
				((UnityEngine.Component)this).audio.volume = 1f;
				((UnityEngine.Component)this).audio.PlayOneShot(lion_death);
				Dog.animation.Play("death");
				Debug.Log((object)"DEAD Anim");
				// LionContainer starts at this object's position and ends 2 units along +x and 15
				// along +z from it, 0.3 seconds later.
				StartCoroutine_Auto(MoveObject(LionContainer.transform, ((UnityEngine.Component)this).transform.position, new Vector3(((UnityEngine.Component)this).transform.position.x + 2f, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z + 15f), 0.3f));
			}
			else if (!(iRadar.animation.IsPlaying("Attack") || killed))
			{
				((UnityEngine.Component)this).audio.volume = 1f;
				((UnityEngine.Component)this).audio.PlayOneShot(kickSound);
				Dog.animation.CrossFadeQueued("attack", 0.3f);
				Dog.animation.CrossFadeQueued("idle", 0.3f);
				((UnityEngine.Component)this).audio.PlayOneShot(ticSound);
				GestureDetection.jumping = false;
				PONMenu.playing = false;
				PONMenu.first = false;
				iRadar.animation.CrossFade("Dead", 0f);
				UpdaterScript.carSpeed = 0;
			}
			((UnityEngine.Component)this).collider.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
