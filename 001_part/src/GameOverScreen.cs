/*
 * Shows the last run's score, stored as "This_Score", and turns a single touch that raycasts onto
 * "Play" or "Home" into loading the "loading" or "Menu" scene.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class GameOverScreen : MonoBehaviour
{
	private Ray ray;

	public RaycastHit hit;

	public TextMesh guiScore;

	public GameOverScreen()
	{
	}

	public virtual void Awake()
	{
		guiScore.text = Runtime.RuntimeServices.op_Addition(string.Empty, (object)PlayerPrefs.GetInt("This_Score"));
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Any touch phase counts here, unlike Menu, which reacts only on TouchPhase.Began.
		if (Input.touchCount == 1)
		{
			ray = Camera.main.ScreenPointToRay((Vector3)Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit))
			{
				Debug.Log((object)Runtime.RuntimeServices.op_Addition("GO---", ((UnityEngine.Object)hit.transform).name));
				if (((UnityEngine.Object)hit.transform).name == "Play")
				{
					Application.LoadLevel("loading");
				}
				if (((UnityEngine.Object)hit.transform).name == "Home")
				{
					Application.LoadLevel("Menu");
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
