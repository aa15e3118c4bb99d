/*
 * Schedules its own GameObject for destruction lifeTime seconds (60 by default) after Awake, but
 * only when it starts beyond z 1050. Objects at or before that z are left alone.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Killer : MonoBehaviour
{
	public float lifeTime;

	public Killer()
	{
		lifeTime = 60f;
	}

	public virtual void Awake()
	{
		if (!(((UnityEngine.Component)this).gameObject.transform.position.z <= 1050f))
		{
			UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject, lifeTime);
			Debug.Log((object)Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition("Killing ", ((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name), "  "), (object)lifeTime));
		}
	}

	public virtual void Main()
	{
	}
}
