/*
 * Settles a hit between this robot and the player part named "Bip01 Pelvis" while play is on and
 * no jetpack is active. The collider turns itself off on the first hit, so each robot is resolved
 * once. If Kid is playing "Attack" or "Combo", MoveObject knocks the robot away; otherwise the run
 * ends, or a spare double life is spent. Shared game state sits in static fields of PONMenu,
 * UpdaterScript and GestureDetection.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ColliderRobot : MonoBehaviour
{
    public AudioClip manSound;
    public AudioClip kickSound;

	public GameObject Kid;
    public GameObject myContainer;
	[System.NonSerialized]
	public bool killed = false;

    public Transform gauge;
    public Transform halos;

    public AudioClip robowin;
    public AudioClip robodie;
    // Use this for initialization
    public void Start()
    {
        killed = false;
	}

    public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
        // i rises by deltaTime/time each frame, so time 0.3 at 60 fps takes about 18 frames; Lerp
        // clamps i, so the last step lands on endPos.
        float rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
    public void OnTriggerEnter(	Collider other)
	{

        if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing && !UpdaterScript.jetpacking)
		{
            this.collider.enabled = false;
            if (Kid.animation.IsPlaying("Attack") || Kid.animation.IsPlaying("Combo"))
            {
                this.audio.volume = 1;
                this.audio.PlayOneShot(robodie);
                this.audio.PlayOneShot(kickSound);

                killed = true;
                // Moves myContainer rather than this transform, from the robot's spot to 3 units
                // left and 15 forward, over 0.3 seconds.
                StartCoroutine(MoveObject(myContainer.transform, this.transform.position, new Vector3(this.transform.position.x - 3, this.transform.position.y, this.transform.position.z + 15), 0.3f));


            }
            else if (!killed)
            {
                if (!UpdaterScript.doublelife)
                {
                    this.audio.volume = 1;
                    this.audio.PlayOneShot(robowin);
                    this.audio.PlayOneShot(manSound);
                    this.audio.PlayOneShot(kickSound);
                    this.gameObject.animation.Play("cmb_street_fight");
                    this.gameObject.animation.PlayQueued("loop_idle");
                    GestureDetection.jumping = false;

                    PONMenu.playing = false;
                    PONMenu.first = false;
                    Kid.animation.Play("Down");
                    UpdaterScript.carSpeed = 0;
                }
                else
                {
                    this.audio.PlayOneShot(kickSound);

                    // Spends the double life and hides its halos and gauge; playing stays true, so
                    // the run goes on.
                    UpdaterScript.doublelife = false;
                    UpdaterScript.doublelifefirst = true;
                    Kid.animation.Stop();
                    Kid.animation.Play("N-Run");
                    halos.active = false;
                    gauge.active = false;
                }
            }

        }
	}
}
