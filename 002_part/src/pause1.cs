/// <summary>
/// Reads single-touch input each frame by casting a ray from the main camera and acting on the name
/// of the object it hits. Pause toggles Time.timeScale, home and rate set static flags, and rate
/// also opens a store page. Shop switches from the game camera to the shop camera and shows the
/// coin total. The play button saves the finished run to PlayerPrefs, then resets run state held as
/// statics in UpdaterScript, myFirstPersonController and PONMenu. Pause and play act when the touch
/// ends, while rate and Shop act when it begins.
/// </summary>
[System.Serializable]
public class pause1 : UnityEngine.MonoBehaviour
{
    private UnityEngine.Ray ray;
    public UnityEngine.RaycastHit hit;

    public UnityEngine.TextMesh guiPause;

    /// <summary>
    /// Static, so every instance and other classes share one value; Start sets it false and
    /// togglePause flips it.
    /// </summary>
    [System.NonSerialized]
    public static bool paused;
    [System.NonSerialized]
    public static bool rating;
    public UnityEngine.GUIText thisscore;
    public UnityEngine.GUIText thiscoin;

    public UnityEngine.GameObject Eric;
    public UnityEngine.GameObject Player;

    [System.NonSerialized]
    public static bool clearing;

    [System.NonSerialized]
    public static bool shopping;
    public UnityEngine.Camera camshop;
    public UnityEngine.Camera cam1;
    public UnityEngine.Transform gui;
    public UnityEngine.AudioClip tap;
    public UnityEngine.TextMesh coingui;

    public virtual void Awake()
    {
    }
    public virtual void Start()
    {
        paused = false;
        clearing = false;
    }

    /// <summary>
    /// Flips paused and Time.timeScale between 1 and 0; at 0, Time.deltaTime is zero, so
    /// time-scaled motion stops. The label shows what the next tap will do.
    /// </summary>
    public virtual void togglePause()
    {
        if ((paused)) {
            UnityEngine.Time.timeScale = 1;
            paused = false;
            this.guiPause.text = "Pause";
        }
        else {
            UnityEngine.Time.timeScale = 0;
            paused = true;
            this.guiPause.text = "Resume";
        }

    }

    public virtual void Update()
    {
        // *** DETECT PLAYER TOUCHES ***

        rating = false;
        // The flag cleared just above and this one are reset every frame, so they stay true only
        // in the frame a button set them.
        clearing = false;

        // Restores the label whenever the game is not paused, in case something else changed it.
        if(!paused)
           guiPause.text = "Pause";

        // Runs only with exactly one finger down; two or more touches are ignored.
        if ((UnityEngine.Input.touchCount == 1))
        {
            this.ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.GetTouch(0).position);

            if ((UnityEngine.Physics.Raycast(this.ray, out this.hit)))
            {
                // Acting on the Ended phase makes one tap toggle once, not on every frame the
                // finger rests on the button.
                if ((this.hit.transform.name == "pause"))
                    if ((UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended))

                        this.togglePause();
              
                if ((this.hit.transform.name == "homeButton"))
              
                    if ((UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended))
                    {
                        PONMenu.backhomeswitch = true;
                        UnityEngine.Debug.Log("Home pressed!");
                    }
             
               
                // The Began phase fires once, in the first frame of the touch.
                if ((this.hit.transform.name == "rate"))
                
                     if ((UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began))
                     {
                        rating = true;
                        this.audio.volume = 1;
                        this.audio.PlayOneShot(this.tap);
                        UnityEngine.Application.OpenURL("market://details?id=com.example.game");
                     

                     }

                if ((this.hit.transform.name == "Shop"))

                    if ((UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began))
                    {
                        this.audio.volume = 1;
                        this.audio.PlayOneShot(this.tap);
                        // Shows the saved coin total, or 0 if none is stored, as text by joining
                        // it with an empty string.
                        coingui.text = (UnityEngine.PlayerPrefs.GetInt("Total_Coin", 0))+string.Empty;
                        rating = true;
                        shopping = true;
                        UnityEngine.Debug.Log("Shop");
                        // Swaps the view: the game camera and GUI root are turned off and the shop
                        // camera is turned on.
                        this.cam1.enabled = false;
                        this.gui.active = false;
                        this.camshop.active = true;
                        

                    }
         
                if ((this.hit.transform.name == "playButton"))
                   if ((UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended))
                {
                    UpdaterScript.backwards = false;
                       UpdaterScript.backwardsstart = UpdaterScript.backwardsstartbackup;
                    UpdaterScript.previousplane = 1;
                    UpdaterScript.previoustwist = 1;
                    UpdaterScript.backwards = false;
                     UpdaterScript.backwardsattacking = false;
                    UpdaterScript.jetpacking = false;
                       UpdaterScript.jetfirst = true;
                    // This must run before score and coincount are zeroed below. For example, a
                    // Total_Coin of 40 plus a run with 12 coins stores 52.
                    UnityEngine.PlayerPrefs.SetInt("This_Score",UpdaterScript.score);
                    UnityEngine.PlayerPrefs.SetInt("This_Coin_Score",UpdaterScript.coincount);
                    UnityEngine.PlayerPrefs.SetInt("Total_Coin",(UnityEngine.PlayerPrefs.GetInt("Total_Coin",0))+UpdaterScript.coincount);
                    // The high score is replaced only when strictly beaten; a tie keeps the old
                    // value.
                    if((UpdaterScript.score) > (UnityEngine.PlayerPrefs.GetInt("High_Score",0)))
                    {
                        UnityEngine.PlayerPrefs.SetInt("High_Score",UpdaterScript.score);
                        

                    }
                    Player.transform.position = new UnityEngine.Vector3(0,0,-1);
                    myFirstPersonController.forwardSpeed =myFirstPersonController.forwardSpeedBackup;
                    UpdaterScript.carSpeed = 5;
                    UpdaterScript.score = 0;
                    UpdaterScript.coincount = 0;
                    this.thisscore.text = (0)+string.Empty;
                    this.thiscoin.text = (0)+string.Empty;
                    PONMenu.first =true;
                    PONMenu.playing =true;
                    PONMenu.home =false;
                    PONMenu.clearing = true;
                    clearing = true;
                    // A missing reference is logged instead of throwing, so the rest of the reset
                    // still runs.
                    if ((this.Eric == null))
                        UnityEngine.Debug.Log("Uh Oh, there is no Radar GO");
                    else
                        this.Eric.transform.animation.CrossFade("N-Run", 0);
                    // Both flags were set true just above, so the move always happens: at speed 15
                    // and a deltaTime of 0.02, the player steps 0.3 units forward from the reset
                    // position.
                    if((PONMenu.first)&&(PONMenu.playing))
                        

                    Player.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * myFirstPersonController.forwardSpeed);
                    
                 }// End play button
            }
       }
    }

}
