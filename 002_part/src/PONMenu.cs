using System;

[Serializable]
public class Boundary
{
	public UnityEngine.Vector2 min;
	public UnityEngine.Vector2 max;

	public Boundary()
	{
		min = (max = UnityEngine.Vector2.zero);
	}
}

[Serializable]
public class PONMenu : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera camfront;

	public UnityEngine.Camera camback;

	/// <summary>
	/// Static run-state flags shared with other scripts: home means the menu is waiting for a tap,
	/// first and playing are set together when a run starts, and backhomeswitch, raised elsewhere,
	/// asks Update to end the run and go back to the menu.
	/// </summary>
	[NonSerialized] public static bool first;

	[NonSerialized] public static bool playing;

	/// <summary>
	/// Stays true from the frame a run starts until this Update runs again, which resets it.
	/// </summary>
	[NonSerialized] public static bool clearing;

	[NonSerialized] public static bool home;

	[NonSerialized] public static bool backhomeswitch;

	public UnityEngine.GUITexture t1;

	public UnityEngine.GUITexture t2;

	private UnityEngine.Transform thisTransform;

	public UnityEngine.GameObject iRadar;

	public UnityEngine.GUIText highscore;

	public UnityEngine.GUIText totalcoin;

	public UnityEngine.GUIText thisscore;

	public UnityEngine.GUIText thiscoin;

	public bool temp;

	public UnityEngine.Transform highscoretitle;

	public UnityEngine.Transform rating;

	public float speed;

	public PONMenu()
	{
		speed = 0.1f;
	}

	/// <summary>
	/// Coroutine that lerps the position over time seconds. With time 0.5, rate is 2, so at a
	/// deltaTime of 0.1 i climbs 0.2, 0.4 and so on to 1.0, one step each frame. Vector3.Lerp
	/// clamps i to 1, so any overshoot still lands on endPos.
	/// </summary>
	public virtual System.Collections.IEnumerator MoveObject(UnityEngine.Transform thisTransform, UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, float time)
	{
		float i = 0f;
		float rate = 1f / time;
		while (i < 1f)
		{
			i = i + UnityEngine.Time.deltaTime * rate;
			thisTransform.position = UnityEngine.Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void RorateObject(UnityEngine.Transform thisTransform, UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, float time)
	{
		float i = 0f;
		float rate = 1f / time;
		while (i < 1f)
		{
			i = i + UnityEngine.Time.deltaTime * rate;
		}
	}

	public virtual void setdistances()
	{
		// Each length falls back to 600 when its saved key is absent.
		UpdaterScript.doublelifelength = UnityEngine.PlayerPrefs.GetInt("shielddistance", 600);
		UpdaterScript.jetpacklength = UnityEngine.PlayerPrefs.GetInt("jetdistance", 600);
		UpdaterScript.doublecoinlength = UnityEngine.PlayerPrefs.GetInt("coindistance", 600);
	}

	public virtual void Start()
	{
		this.temp = true;
		if (this.iRadar == null)
		{
			UnityEngine.Debug.Log("Uh Oh, there is no Radar GO");
		}
		else
		{
			// Put plays first, and Idle is queued to start when it ends.
			this.iRadar.transform.animation.Play("Put");
			this.iRadar.transform.animation.PlayQueued("Idle");
		}
		PONMenu.playing = false;
		PONMenu.first = false;
		// The menu begins on the front camera with the back camera off.
		this.camfront.enabled = true;
		this.camback.enabled = false;
		PONMenu.home = true;
	}

	public virtual void Update()
	{
		PONMenu.clearing = false;
		// Ends a run: it resets the UpdaterScript flags, stops forward motion, saves the run's
		// results and returns to the home state.
		if (PONMenu.backhomeswitch)
		{
			UpdaterScript.backwardsstart = UpdaterScript.backwardsstartbackup;
			UpdaterScript.previousplane = 1;
			UpdaterScript.previoustwist = 1;
			UpdaterScript.backwards = false;
			UpdaterScript.backwardsattacking = false;
			UpdaterScript.jetpacking = false;
			UpdaterScript.jetfirst = true;
			this.camfront.animation.Play("start");
			UnityEngine.Debug.Log("CAMERA START");
			PONMenu.backhomeswitch = false;
			this.gameObject.transform.position = new UnityEngine.Vector3(0f, 0f, -1f);
			myFirstPersonController.forwardSpeed = 0;
			this.iRadar.transform.animation.Play("Put");
			this.iRadar.transform.animation.PlayQueued("Idle");
			PONMenu.first = false;
			PONMenu.home = true;
			UnityEngine.PlayerPrefs.SetInt("This_Score", UpdaterScript.score);
			UnityEngine.PlayerPrefs.SetInt("This_Coin_Score", UpdaterScript.coincount);
			// The coin total accumulates across runs, for example a saved 40 plus 15 coins this
			// run stores 55.
			UnityEngine.PlayerPrefs.SetInt("Total_Coin", UnityEngine.PlayerPrefs.GetInt("Total_Coin", 0) + UpdaterScript.coincount);
			if (UpdaterScript.score > UnityEngine.PlayerPrefs.GetInt("High_Score", 0))
			{
				UnityEngine.PlayerPrefs.SetInt("High_Score", UpdaterScript.score);
			}
			// The high score, rating and total coin labels are only shown once a positive high
			// score has been saved.
			if (UnityEngine.PlayerPrefs.GetInt("High_Score", 0) > 0)
			{
				this.rating.active = true;
				this.highscoretitle.active = true;
				this.highscore.active = true;
				this.highscore.text = (UnityEngine.PlayerPrefs.GetInt("High_Score", 0) + string.Empty);
				this.totalcoin.active = true;
				this.totalcoin.text = (UnityEngine.PlayerPrefs.GetInt("Total_Coin", 0) + string.Empty);
			}
			// Calls Launch on the current Android activity through the Unity player bridge.
			UnityEngine.AndroidJavaClass unityPlayer = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
			UnityEngine.AndroidJavaObject activity = unityPlayer.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
			activity.Call("Launch");
		}
		if (UnityEngine.Input.touchCount == 1)
		{
			// A run starts only when a single touch lifts while the menu is at home, no run has
			// begun and pause1.rating is false.
			if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended && PONMenu.home && !PONMenu.first && !pause1.rating && !PONMenu.backhomeswitch)
			{
				this.setdistances();
				this.t1.active = true;
				this.gameObject.transform.position = new UnityEngine.Vector3(0f, 0f, -1f);
				this.temp = false;
				this.camfront.animation.Play("camera");
				UnityEngine.Debug.Log("CAMERA ROTAT");
				if (this.iRadar == null)
				{
					UnityEngine.Debug.Log("Uh Oh, there is no Radar GO");
				}
				else
				{
					this.iRadar.transform.animation.Stop();
					this.iRadar.transform.animation.Play("N-Run");
				}
				// The y read here is 0 after the move on the line above, so the object ends at the
				// origin.
				this.gameObject.transform.position = new UnityEngine.Vector3(0f, base.transform.position.y, 0f);
				// Restores the forward speed that the home branch set to zero, and the score,
				// coins and their labels restart at 0.
				myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup;
				UpdaterScript.carSpeed = 5;
				UpdaterScript.score = 0;
				UpdaterScript.coincount = 0;
				this.thisscore.text = 0 + string.Empty;
				this.thiscoin.text = 0 + string.Empty;
				PONMenu.first = true;
				PONMenu.playing = true;
				PONMenu.home = false;
				PONMenu.clearing = true;
			}
		}
		if (PONMenu.first && PONMenu.playing)
		{
			// While a run is active, the object moves forward by forwardSpeed units per second,
			// scaled by the frame time.
			this.gameObject.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * myFirstPersonController.forwardSpeed);
		}
	}

	public virtual void Main()
	{
	}
}
