/*
 * Awake shows the stored best score, Start applies the saved sound setting, and Update raycasts a
 * single touch from the main camera. Update acts only on TouchPhase.Began, so a held finger fires
 * once.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Main menu. It shows the score stored under High_Score and handles taps on Play, Exit, Title,
/// Rate and Volume.
/// </summary>
[Serializable]
public class Menu : MonoBehaviour
{
	private Ray ray;

	public RaycastHit hit;

	public TextMesh guiScore;

	public TextMesh volButton;

	public Menu()
	{
	}

	public virtual void Awake()
	{
		// GetInt returns 0 when no High_Score has been saved yet.
		guiScore.text = Runtime.RuntimeServices.op_Addition(string.Empty, (object)PlayerPrefs.GetInt("High_Score"));
	}

	public virtual void Start()
	{
		// A volumeKey of 0, or no saved value, means sound on; 1 means muted through
		// AudioListener.volume.
		if (PlayerPrefs.GetInt("volumeKey", 0) == 0)
		{
			AudioListener.volume = 1f;
			volButton.text = "Sound : ON";
		}
		else
		{
			AudioListener.volume = 0f;
			volButton.text = "Sound : OFF";
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			ray = Camera.main.ScreenPointToRay((Vector3)Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit))
			{
				Debug.Log((object)Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition("Menu--", ((UnityEngine.Object)hit.transform).name), "  "), (object)Input.GetTouch(0).phase));
				if (((UnityEngine.Object)hit.transform).name == "Play" && Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Application.LoadLevel("loading");
				}
				if (((UnityEngine.Object)hit.transform).name == "Exit" && Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Application.Quit();
				}
				if (((UnityEngine.Object)hit.transform).name == "Title" && Input.GetTouch(0).phase == TouchPhase.Began)
				{
					// "Title" loads the "Game" scene directly, while "Play" goes through
					// "loading".
					Application.LoadLevel("Game");
				}
				if (((UnityEngine.Object)hit.transform).name == "Rate" && Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Application.OpenURL("market://details?id=com.example.game");
				}
				if (((UnityEngine.Object)hit.transform).name == "Volume" && Input.GetTouch(0).phase == TouchPhase.Began)
				{
					// Flips and saves the setting, so Start restores the same state the next time
					// the menu opens.
					if (PlayerPrefs.GetInt("volumeKey", 0) == 0)
					{
						AudioListener.volume = 0f;
						PlayerPrefs.SetInt("volumeKey", 1);
						volButton.text = "Sound : OFF";
					}
					else
					{
						AudioListener.volume = 1f;
						PlayerPrefs.SetInt("volumeKey", 0);
						volButton.text = "Sound : ON";
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
