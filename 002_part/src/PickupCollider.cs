using UnityEngine;

/// <summary>
/// Trigger on a coin or a power-up. When the hero's pelvis touches it during a run, it starts its
/// effect, which UpdaterScript carries out, and is gone.
/// </summary>
[System.Serializable]
public class PickupCollider : MonoBehaviour
{
    // "coin", "jetpack", "doublecoin" or "shield".
    public string power;
    public GUIText coinscore;

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing)
        {
            Debug.Log("Pickup " + power);
            if (power == "jetpack")
                UpdaterScript.jetpacking = true;
            else if (power == "doublecoin")
            {
                UpdaterScript.doublecoin = true;
                UpdaterScript.coinmultiplier = 2;
            }
            else if (power == "shield")
                UpdaterScript.doublelife = true;
            else
            {
                UpdaterScript.coincount = UpdaterScript.coincount + UpdaterScript.coinmultiplier;
                coinscore.text = UpdaterScript.coincount + string.Empty;
            }
            Destroy(this.gameObject);
        }
    }
}
