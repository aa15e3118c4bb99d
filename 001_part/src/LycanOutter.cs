/*
 * When an object named "Rooster_msh" enters this outer trigger during play, Fox starts one of two
 * attacks, once, and the trigger turns off.
 */
using UnityEngine;

[System.Serializable]
public class LycanOutter : MonoBehaviour
{

    public bool flag;
    public GameObject Fox;

    // Use this for initialization
    public void Start()
    {
        flag = true;

	}
    public void OnTriggerEnter(	Collider other)
	{


        Debug.Log("TRIGGER " + this.gameObject.name + " with " + other.gameObject.name);
        if (other.gameObject.name == "Rooster_msh" && PONMenu.playing && flag)
		{
            flag = false;
            // The integer Range(0, 100) gives 0 to 99, so each attack has 50 chances in 100.
            if (Random.Range(0, 100) < 50) Fox.animation.Play("Attack");
            else Fox.animation.Play("Attack2");
            Debug.Log("anim");

            this.collider.enabled = false;
		}
	}
}
