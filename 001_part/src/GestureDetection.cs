/*
 * Turns one-finger swipes into the runner's moves: up starts a jump, down starts a sword attack,
 * and left or right slides the player 3.5 units between lanes. Update first refreshes the static
 * jumping and hitting flags from the iRadar avatar's animations. It then classifies the first
 * touch during TouchPhase.Moved and, if nothing fired yet, again at TouchPhase.Ended. The enemy
 * trigger scripts and JumpSound read those static flags, and UpdaterScript.backwards, jetpacking
 * and doublelife decide which moves are allowed and which run animation resumes. Input is ignored
 * unless PONMenu.playing is true.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class GestureDetection : MonoBehaviour
{
	public float startTime;

	/// <summary>
	/// Screen position where the current touch began; every swipe offset is measured from it.
	/// </summary>
	public Vector2 startPos;

	public Vector3 pointA;

	public float speed;

	public bool couldBeSwipe;

	public float minSwipeDist;

	public float maxSwipeTime;

	public float minSwipeTime;

	/// <summary>
	/// Largest horizontal drift, in pixels, a swipe may have and still count as vertical (jump or
	/// attack); comfortZoneHorizontalSwipe is the matching limit on vertical drift for sideways
	/// swipes.
	/// </summary>
	public float comfortZoneVerticalSwipe;

	public float comfortZoneHorizontalSwipe;

	/// <summary>
	/// A swipe must travel strictly farther than this many pixels to count.
	/// </summary>
	public float minSwipeDistance;

	/// <summary>
	/// Set when a gesture fires and cleared on TouchPhase.Began, so each touch triggers at most one
	/// move.
	/// </summary>
	public bool moving;

	[NonSerialized]
	public static bool jumping;

	[NonSerialized]
	public static bool hitting;

	public float swipedistance;

	public float mynormalheight;

	public float previousHeight;

	public GameObject iRadar;

	public AudioClip swordSound;

	public AudioClip jumpSound;

	public int jumplength;

	public int jumpheight;

	public int attacklength;

	public int attackheight;

	/// <summary>
	/// True from TouchPhase.Began until a gesture fires during Moved. The Ended handler runs only
	/// while it is still true, so a touch that already acted is not classified twice.
	/// </summary>
	public bool first;

	/// <summary>
	/// Lane limits on x. Update rewrites both every frame and swaps them to 2 and -2 while
	/// UpdaterScript.backwards is set.
	/// </summary>
	public int leftbound;

	public int rightbound;

	public Transform inner;

	public Transform cam;

	public GestureDetection()
	{
		speed = 1f;
		maxSwipeTime = 20000;
		comfortZoneVerticalSwipe = 200;
		comfortZoneHorizontalSwipe = 350;
		swipedistance = 4f;
		mynormalheight = 10f;
	}

	static GestureDetection()
	{
	}

	/// <summary>
	/// right is converted with RuntimeServices.ToBool. True slides 3.5 units toward +x and false
	/// toward -x, taking 0.1 seconds from the current position.
	/// </summary>
	public virtual void updateSwipe(object right)
	{
		if (Runtime.RuntimeServices.ToBool(right))
		{
			StartCoroutine_Auto(MoveObject(((UnityEngine.Component)this).transform, new Vector3(((UnityEngine.Component)this).transform.position.x, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z), new Vector3(((UnityEngine.Component)this).transform.position.x + 3.5f, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z), 0.1f));
		}
		else
		{
			StartCoroutine_Auto(MoveObject(((UnityEngine.Component)this).transform, new Vector3(((UnityEngine.Component)this).transform.position.x, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z), new Vector3(((UnityEngine.Component)this).transform.position.x - 3.5f, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z), 0.1f));
		}
	}

	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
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

	/// <summary>
	/// Moves thisTransform once per frame, with i growing by deltaTime/time. With time 0.1 at 60
	/// frames per second, i grows by about 0.17 a step and the end point is reached after six
	/// frames; Lerp clamps any overshoot past 1.
	/// </summary>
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

	/// <summary>
	/// Plays the avatar's "Jump" and this object's "myjump" together and waits 0.8 seconds. It then
	/// resumes the run animation only if the run is still going: "N-Run" normally, "Run" when
	/// UpdaterScript.doublelife is set.
	/// </summary>
	public virtual IEnumerator jump()
	{
		((UnityEngine.Component)iRadar.transform).animation.Play("Jump");
		((UnityEngine.Component)this).animation.Play("myjump");
		yield return (object)new WaitForSeconds(0.8f);
		if (PONMenu.playing)
		{
			if (!UpdaterScript.doublelife)
			{
				((UnityEngine.Component)iRadar.transform).animation.Play("N-Run");
			}
			else
			{
				((UnityEngine.Component)iRadar.transform).animation.Play("Run");
			}
		}
	}

	public virtual void Start()
	{
		jumplength = 6;
		attacklength = 3;
		attackheight = 0;
		jumpheight = 2;
		leftbound = -2;
		rightbound = 2;
		// These replace the constructor's 200 and 350 with tighter thresholds.
		comfortZoneVerticalSwipe = 50;
		comfortZoneHorizontalSwipe = 250;
	}

	public virtual void Update()
	{
		float num = 0f;
		// Done before input is read, so a swipe handled later in this frame can still set hitting
		// or jumping to true until the next frame recomputes them.
		if (iRadar.animation.IsPlaying("Attack"))
		{
			hitting = true;
		}
		else
		{
			hitting = false;
		}
		if (iRadar.animation.IsPlaying("Jump"))
		{
			jumping = true;
		}
		else
		{
			jumping = false;
		}
		// When running backwards, leftbound becomes 2 and rightbound -2, and the swipe handlers
		// below invert the slide direction.
		if (UpdaterScript.backwards)
		{
			leftbound = 2;
			rightbound = -2;
		}
		else
		{
			leftbound = -2;
			rightbound = 2;
		}
		if (Input.touchCount > 0 && PONMenu.playing)
		{
			// Only the first touch is read; any further fingers are ignored.
			Touch touch = Input.touches[0];
			switch (touch.phase)
			{
                case TouchPhase.Began:
                    {
                        first = true;
                        moving = false;
                        startPos = touch.position;
                        startTime = Time.time;
                        break;
                    }
                case TouchPhase.Moved:
                    {
                        float num2 = Time.time - startTime;
                        Vector2 a = touch.position - startPos;
                        num = a.magnitude;
                        Vector2 position = touch.position;
                        // Vertical test: horizontal drift under comfortZoneVerticalSwipe and
                        // travel beyond minSwipeDistance. Example: from (100,100) to (120,200) the
                        // drift is 20, under 50, and the travel is about 102, over 50, so it
                        // qualifies.
                        if (!(Mathf.Abs(touch.position.x - startPos.x) >= comfortZoneVerticalSwipe) && !(num <= minSwipeDistance))
                        {
                            // Mathf.Sign returns 1 for zero, so this branch treats any dy of 0 or
                            // more as upward. It is blocked while jetpacking or after another move
                            // on this touch.
                            if (!(Mathf.Sign(touch.position.y - startPos.y) <= 0f) && !moving && !UpdaterScript.jetpacking)
                            {
                                first = false;
                                moving = true;
                                Debug.Log((object)"--UPWARDS");
                                if (!jumping)
                                {
                                    if (iRadar != null)
                                    {
                                        ((UnityEngine.Component)iRadar.transform).animation.Stop();
                                        StartCoroutine_Auto(jump());
                                    }
                                    ((UnityEngine.Component)this).audio.PlayOneShot(jumpSound);
                                    jumping = true;
                                }
                            }
                        }
                        if (!(Mathf.Abs(touch.position.x - startPos.x) >= comfortZoneVerticalSwipe) && !(num <= minSwipeDistance))
                        {
                            // A downward swipe (dy below 0) starts an attack, but not when this
                            // object's z is -3 or lower and not while jetpacking.
                            if (!(Mathf.Sign(touch.position.y - startPos.y) >= 0f) && !moving && !(((UnityEngine.Component)this).transform.position.z <= -3f) && !UpdaterScript.jetpacking)
                            {
                                hitting = true;
                                first = false;
                                moving = true;
                                ((UnityEngine.Component)this).audio.PlayOneShot(swordSound);
                                Debug.Log((object)"swordSound1");
                                if (iRadar != null)
                                {
                                    ((UnityEngine.Component)iRadar.transform).animation.Stop();
                                    ((UnityEngine.Component)iRadar.transform).animation.Play("Attack");
                                    // "Attack" plays now, and the run clip queued after it is
                                    // chosen by doublelife, as in jump().
                                    if (!UpdaterScript.doublelife)
                                    {
                                        ((UnityEngine.Component)iRadar.transform).animation.PlayQueued("N-Run");
                                    }
                                    else
                                    {
                                        ((UnityEngine.Component)iRadar.transform).animation.PlayQueued("Run");
                                    }
                                }
                            }
                        }
                        // The sideways test uses the vertical drift limit. In the example above
                        // the drift of 100 is under 250, so the swipe qualifies here too, but the
                        // jump branch has already set moving. The order up, down, left, right
                        // therefore decides which move a diagonal swipe makes.
                        if (!(Mathf.Abs(touch.position.y - startPos.y) >= comfortZoneHorizontalSwipe) && !(num <= minSwipeDistance))
                        {
                            if (!(Mathf.Sign(touch.position.x - startPos.x) >= 0f) && !moving)
                            {
                                first = false;
                                moving = true;
                                // Moving forward, a left swipe slides -3.5 only while x is above
                                // -2. Starting from x 0, it goes to -3.5, and from there no
                                // further left slide happens.
                                if (!UpdaterScript.backwards && !(((UnityEngine.Component)this).transform.position.x <= leftbound))
                                {
                                    updateSwipe(false);
                                }
                                // Running backwards, leftbound is 2, so a left swipe slides +3.5
                                // while x is below 2.
                                if (UpdaterScript.backwards && !(((UnityEngine.Component)this).transform.position.x >= leftbound))
                                {
                                    updateSwipe(true);
                                }
                            }
                        }
                        if (!(Mathf.Abs(touch.position.y - startPos.y) >= comfortZoneHorizontalSwipe) && !(num <= minSwipeDistance))
                        {
                            if (!(Mathf.Sign(touch.position.x - startPos.x) <= 0f) && !moving)
                            {
                                first = false;
                                moving = true;
                                // Mirror of the left case: +3.5 while x is below 2, or -3.5 when
                                // running backwards while x is above -2.
                                if (!UpdaterScript.backwards && !(((UnityEngine.Component)this).transform.position.x >= rightbound))
                                {
                                    updateSwipe(true);
                                }
                                if (UpdaterScript.backwards && !(((UnityEngine.Component)this).transform.position.x <= rightbound))
                                {
                                    updateSwipe(false);
                                }
                            }
                        }
                        break;
                    }
                case TouchPhase.Ended:
                    {
                        // Reached only when no gesture fired during Moved, for example when the
                        // Moved frames fell short of minSwipeDistance. The same four tests then
                        // run on the final position.
                        if (first)
                        {
                            float num3 = Time.time - startTime;
                            Vector2 a2 = touch.position - startPos;
                            float num4 = a2.magnitude;
                            Debug.Log((object)Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition((object)num4, " Ended "), (object)minSwipeDistance));
                            Vector2 position2 = touch.position;
                            if (!(Mathf.Abs(touch.position.x - startPos.x) >= comfortZoneVerticalSwipe) && !(num4 <= minSwipeDistance))
                            {
                                if (!(Mathf.Sign(touch.position.y - startPos.y) <= 0f) && !moving && !UpdaterScript.jetpacking)
                                {
                                    moving = true;
                                    if (!jumping)
                                    {
                                        if (iRadar != null)
                                        {
                                            ((UnityEngine.Component)iRadar.transform).animation.Stop();
                                            StartCoroutine_Auto(jump());
                                        }
                                        ((UnityEngine.Component)this).audio.PlayOneShot(jumpSound);
                                        jumping = true;
                                    }
                                }
                            }
                            if (!(Mathf.Abs(touch.position.x - startPos.x) >= comfortZoneVerticalSwipe) && !(num4 <= minSwipeDistance))
                            {
                                if (!(Mathf.Sign(touch.position.y - startPos.y) >= 0f) && !moving && !(((UnityEngine.Component)this).transform.position.z <= -3f) && !UpdaterScript.jetpacking)
                                {
                                    hitting = true;
                                    moving = true;
                                    ((UnityEngine.Component)this).audio.PlayOneShot(swordSound);
                                    Debug.Log((object)"swordSound");
                                    if (iRadar != null)
                                    {
                                        ((UnityEngine.Component)iRadar.transform).animation.Stop();
                                        ((UnityEngine.Component)iRadar.transform).animation.Play("Attack");
                                        if (!UpdaterScript.doublelife)
                                        {
                                            ((UnityEngine.Component)iRadar.transform).animation.PlayQueued("N-Run");
                                        }
                                        else
                                        {
                                            ((UnityEngine.Component)iRadar.transform).animation.PlayQueued("Run");
                                        }
                                    }
                                }
                            }
                            if (!(Mathf.Abs(touch.position.y - startPos.y) >= comfortZoneHorizontalSwipe) && !(num4 <= minSwipeDistance))
                            {
                                if (!(Mathf.Sign(touch.position.x - startPos.x) >= 0f) && !moving)
                                {
                                    moving = true;
                                    if (!UpdaterScript.backwards && !(((UnityEngine.Component)this).transform.position.x <= leftbound))
                                    {
                                        updateSwipe(false);
                                    }
                                    if (UpdaterScript.backwards && !(((UnityEngine.Component)this).transform.position.x >= leftbound))
                                    {
                                        updateSwipe(true);
                                    }
                                }
                            }
                            if (!(Mathf.Abs(touch.position.y - startPos.y) >= comfortZoneHorizontalSwipe) && !(num4 <= minSwipeDistance))
                            {
                                if (!(Mathf.Sign(touch.position.x - startPos.x) <= 0f) && !moving)
                                {
                                    moving = true;
                                    if (!UpdaterScript.backwards && !(((UnityEngine.Component)this).transform.position.x >= rightbound))
                                    {
                                        updateSwipe(true);
                                    }
                                    if (UpdaterScript.backwards && !(((UnityEngine.Component)this).transform.position.x <= rightbound))
                                    {
                                        updateSwipe(false);
                                    }
                                }
                            }
                        }
                        break;
                    }
			}
		}
		previousHeight = ((UnityEngine.Component)this).transform.position.y;
	}

	/// <summary>
	/// Main is the only place in this class that sets minSwipeDistance, the travel every swipe test
	/// must exceed.
	/// </summary>
	public virtual void Main()
	{
		minSwipeDist = 50;
		minSwipeTime = 0;
		minSwipeDistance = 50;
	}
}
