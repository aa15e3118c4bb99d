/*
 * Settles a hit between this lycan and the player part named "Bip01 Pelvis" during play, like the
 * robot collider but with no jetpack check and no double life. The collider turns off on the first
 * hit. If iRadar is playing "Attack", the lycan dies and MoveObject slides FoxContainer away.
 * Otherwise the lycan wins and the run stops through the static PONMenu and UpdaterScript fields.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LycanCollisionResult : MonoBehaviour
{

    public AudioClip manSound;
    public AudioClip kickSound;
    public AudioClip monstercry;
    public GameObject iRadar;
    public GameObject FoxContainer;
    [System.NonSerialized]
    public bool killed = false;
    // Use this for initialization
    public void Start()
    {
        killed = false;

	}

    public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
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


        if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing)
		{

            Debug.Log("Touch ");
            this.collider.enabled = false;
            // Only the player's "Attack" clip counts here; unlike the robot case, "Combo" does not
            // kill the lycan.
            if (iRadar.animation.IsPlaying("Attack"))
            {
                this.audio.volume = 1;
                this.audio.PlayOneShot(monstercry);
                killed = true;
                Debug.Log("Howling1 ");
                this.gameObject.animation.Play("Death");
                StartCoroutine(MoveObject(FoxContainer.transform,this.transform.position, new Vector3(this.transform.position.x-3, this.transform.position.y, this.transform.position.z + 15), 0.3f));


            }
            else if (!iRadar.animation.IsPlaying("Attack") && !killed)
            {
                this.audio.volume = 1;
                this.audio.PlayOneShot(kickSound);
                this.gameObject.animation.Play("Attack2");
                Debug.Log("anim");
                this.audio.PlayOneShot(manSound);
                GestureDetection.jumping = false;
                PONMenu.playing = false;
                PONMenu.first = false;
                // A fade length of 0 switches iRadar to "Dead" at once.
                iRadar.animation.CrossFade("Dead",0.0f);
                UpdaterScript.carSpeed = 0;
                // Starts blending from "Attack2" toward "Idle" over 0.8 seconds.
                this.animation.CrossFade("Idle",0.8f);
            }





		}
	}
}
