/// <summary>
/// Keeps the forward speed as a static value shared across classes and resets it to the stored
/// default whenever a controller starts.
/// </summary>
[System.Serializable]
public class myFirstPersonController : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static float forwardSpeedBackup = 15;
    [System.NonSerialized]
    public static float forwardSpeed = forwardSpeedBackup;
    public virtual void Start()
    {
        forwardSpeed = forwardSpeedBackup;
    }

    public virtual void Update()
    {
    }

}
