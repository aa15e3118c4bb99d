/*
 * Plays the dog's jump sound and "attack" animation once, the first time an object named "Spin"
 * enters its trigger during play; firstattack, cleared in Start, and the disabled collider keep it
 * from repeating.
 */
using UnityEngine;

[System.Serializable]
public class DogCollider : MonoBehaviour
{


    public bool firstattack;
    public AudioClip jumpSound;
    // Use this for initialization
    public void Start()
    {
        firstattack = false;

    }
    public void OnTriggerEnter(Collider other)
    {


        Debug.Log("TRIGGER " + this.gameObject.name + " with " + other.gameObject.name);
        if (other.gameObject.name == "Spin" && PONMenu.playing && !firstattack)
        {
            this.audio.volume = 1;
            this.audio.PlayOneShot(jumpSound);
            this.gameObject.animation.Play("attack");
            Debug.Log("Attack anim collider name=" + other.gameObject.name + " and " + this.gameObject.name);
            firstattack = true;
            this.collider.enabled = false;
        }
    }
}
