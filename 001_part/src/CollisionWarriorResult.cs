/*
 * Resolves contact between the object named "Rooster_msh" and this warrior during a run. A player
 * attack (GestureDetection.hitting) kills the warrior once and slides LionContainer away. With no
 * attack and no earlier kill, the warrior wins, the run stops and its own collider is disabled. A
 * contact made while hitting after the kill does nothing.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class CollisionWarriorResult : MonoBehaviour
{
	public AudioClip manSound;

	public AudioClip kickSound;

	public AudioClip monstercry;

	public GameObject iRadar;

	public GameObject LionContainer;

	/// <summary>
	/// Not serialized, so it starts false; Start also resets it for each instance.
	/// </summary>
	[NonSerialized]
	public bool killed;

	public CollisionWarriorResult()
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
		if (((UnityEngine.Object)other.gameObject).name == "Rooster_msh" && PONMenu.playing)
		{
			Debug.Log((object)"Touch ");
			if (GestureDetection.hitting && !killed)
			{
				((UnityEngine.Component)this).audio.volume = 1f;
				((UnityEngine.Component)this).audio.PlayOneShot(monstercry);
				killed = true;
				Debug.Log((object)"Howling1 ");
				((UnityEngine.Component)this).gameObject.animation.Play("Die02");
				Debug.Log((object)"Howling2 ");
				// The target is 3 units along -x and 15 along +z from this object's position,
				// reached in 0.3 seconds.
				StartCoroutine_Auto(MoveObject(LionContainer.transform, ((UnityEngine.Component)this).transform.position, new Vector3(((UnityEngine.Component)this).transform.position.x - 3f, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z + 15f), 0.3f));
				Debug.Log((object)"Howled ");
			}
			else if (!(GestureDetection.hitting || killed))
			{
				((UnityEngine.Component)this).audio.volume = 1f;
				((UnityEngine.Component)this).audio.PlayOneShot(kickSound);
				((UnityEngine.Component)this).audio.PlayOneShot(manSound);
				GestureDetection.jumping = false;
				PONMenu.playing = false;
				PONMenu.first = false;
				iRadar.animation.CrossFade("death", 0f);
				((UnityEngine.Component)this).collider.enabled = false;
				// Sets the shared UpdaterScript.carSpeed to 0, as ColliderDogResult also does when
				// the player loses.
				UpdaterScript.carSpeed = 0;
				((UnityEngine.Component)this).animation.CrossFade("idle", 0.8f);
			}
		}
	}

	public virtual void Main()
	{
	}
}
