/*
 * Runs an endless-runner level from the player object it is attached to. Each frame Update
 * truncates the player's forward z position into intpos and uses fixed intervals of it to spawn
 * enemies, power-ups, coins and planes ahead of the player and to add to the score. The timed
 * states (double life, double coin, jetpack and a backwards bomber attack) live in fields, many of
 * them static so one value is shared through the class name. Each state measures its progress as
 * distance travelled since the position where it started. Longer scripted sequences run as
 * coroutines started from Update, and Start seeds the gaps, lengths and first attack position they
 * read.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UpdaterScript : MonoBehaviour
{
    /// <summary>
    /// Limits planes to one per 500-unit window: cleared when a plane spawns and set again once
    /// intpos % 500 passes 10.
    /// </summary>
    public bool first;
    /// <summary>
    /// Spacing in z between enemy spawn points, and also how far behind the player the attack
    /// bomber appears; Start sets it to 40.
    /// </summary>
    public static int gap;
    /// <summary>
    /// previous and current hold z / gap as an interval index. Spawning only happens when they
    /// differ, so many frames that round to the same intpos still give one spawn.
    /// </summary>
    public int previous;
    public int current;
    public int rand;
    public int item;
    /// <summary>
    /// Base height for ground coins, which are placed 0.86 below it.
    /// </summary>
    public int groundheight;
    public int cargap;
    public int carrand;
    /// <summary>
    /// Interval index of z / cargap, used like previous and current so each 50-unit step rolls for
    /// a coin at most once.
    /// </summary>
    public int previouscar;
    public int currentcar;
    public static int previoustwist;
    public int currenttwist;
    /// <summary>
    /// Score is added once per this many units of z.
    /// </summary>
    public int scoregap;
    public int previousscore;
    public int currentscore;
    public int planegap;
    public static int previousplane;
    public int currentplane;
    /// <summary>
    /// Running score, plus 8 per scoregap step; Start does not reset it.
    /// </summary>
    public static int score;
    public static int coincount;
    /// <summary>
    /// Starts at 5 and becomes 25 once z passes runstart; here it is only compared with 15 to
    /// choose mul.
    /// </summary>
    public static float carSpeed;
    public static float x;
    /// <summary>
    /// Multiplier of gap giving how far ahead most spawns are placed.
    /// </summary>
    public int mul;
    public GUIText guiscore;
    public GUIText coinscore;
    public GameObject kid;
    /// <summary>
    /// Vertical base that every spawn height is added to; Main sets it to -0.8.
    /// </summary>
    public float planeheight;
    public Transform builtCar0;
    public Transform builtCar1;
    public Transform builtCoin0;
    public Transform builtbaricade1;
    public Transform builtbaricade2l;
    public Transform builtbaricade2r;
    public Transform builthydro1;
    public Transform builttank;
    public Transform builthotdogsleft;
    public Transform builthotdogsright;
    public Transform builtbomber;
    public Transform builtbomb;
    public Transform builtenemy1;
    public Transform builtPlane2;
    public Transform builtbridge;
    /// <summary>
    /// Player z truncated to an int. It is refreshed partway through Update, so the power-up and
    /// attack blocks before that refresh read the previous frame's value.
    /// </summary>
    public int intpos;
    public Transform erobot;
    public Transform fSpaceShooter;
    public Transform epa_drone;
    public Transform epa_warrior;
    public int ssheight;
    public int droneheight;
    public int previousitem;
    /// <summary>
    /// previousback and currentback hold the intpos of the last bomb, so a bomb is dropped once per
    /// multiple of 30 even if several frames share that intpos.
    /// </summary>
    public float previousback;
    public float currentback;
    public int backwardslength;
    public Transform halos;
    public float xpos;
    public float coinpos;
    /// <summary>
    /// Lane index: 0 when x &lt; -3, 2 when x &gt; 3, otherwise 1; xpos holds the matching lane x.
    /// </summary>
    public int xposcount;
    public int runstart;
    public int omul;
    public int randvar;
    public Camera backcamera;
    public Camera frontcamera;
    /// <summary>
    /// z at which the next backwards attack begins. It is pushed forward after each attack and at
    /// each jetpack start, and enemy spawning stops 100 units before it.
    /// </summary>
    public static int backwardsstart;
    public static int backwardsstartbackup;
    public int backwardspos;
    /// <summary>
    /// True from the moment backwardstuffs starts until the attack or a jetpack ends it; it blocks
    /// enemy spawns and a second twist.
    /// </summary>
    public static bool backwards;
    public static bool backwardsattacking;
    public int backwardsinitialpos;
    /// <summary>
    /// Bomber made by backwardstuffs. Bombs are dropped from its position and its child is animated
    /// away, so the attack code reads it whenever backwardsattacking is true.
    /// </summary>
    public Transform newbomberb;
    public bool firstfly;
    /// <summary>
    /// While true, Update runs the jetpack: setup once while jetfirst holds, then clearing after
    /// jetpacklength units.
    /// </summary>
    public static bool jetpacking;
    public int jetpackstart;
    public Transform jet;
    public static bool jetfirst;
    public Transform coin;
    /// <summary>
    /// Index of the next jetpack coin. The coin loop runs it past jetcointotalno in one pass, and
    /// it goes back to 1 only when the jetpack ends.
    /// </summary>
    public int coinno;
    public static int jetpacklength;
    public int jetcoingap;
    public int jetcointotalno;
    public int jetpackinitialpos;
    public Transform jetpack;
    public Transform powerjetpack;
    public Transform powerjettemplate;
    /// <summary>
    /// x of the jetpack coin line, 0 or ±3.5, alternated by switchit.
    /// </summary>
    public float coinposjet;
    public Transform cointemplate;
    /// <summary>
    /// Multiplier that is restored from coinmultiplierbackup when double coin ends.
    /// </summary>
    public static int coinmultiplier;
    public int coinmultiplierbackup;
    public int doublecoinstartpos;
    public static bool doublecoin;
    public static bool doublefirst;
    public static int doublecoinlength;
    /// <summary>
    /// The three percent fields are gauge values that fall from 100 toward 0 over their effect's
    /// length; Start overwrites these initial values.
    /// </summary>
    public static float doublecoinpercent = 50f;
    public static float jetpercent = 100f;
    public Transform doublegauge;
    public Transform doublejet;
    public Transform doublelifegauge;
    public int temp;
    public int tempjet;
    public int templife;
    public Transform shieldtemplate;
    public int powerrand;
    public static bool doublelifefirst;
    public static bool doublelife;
    public int doublelifestartpos;
    public static int doublelifelength;
    public static float lifepercent = 100f;
    public float gaugeheight;

    public virtual System.Collections.IEnumerator createRobo(int pos, float xpo)
    {
        // Waits 1.3 seconds, then places an erobot 8 units before the given z at x xpo and 2 above
        // planeheight; the instance is not kept.
        yield return new WaitForSeconds(1.3f);
        Transform eRobot1 =
            (Transform) UnityEngine.Object.Instantiate(erobot,
                new Vector3(xpo, planeheight + 2, pos - 8), Quaternion.identity);
    }

    public virtual void switchit()
    {
        // If the jet coins are centred, moves them to a side chosen 50/50 between 3.5 and -3.5;
        // otherwise brings them back to 0, so calls alternate between centre and side.
        if (coinposjet == 0)
            if (UnityEngine.Random.Range(0, 100) < 50)
                coinposjet = 3.5f;
            else
                coinposjet = -(3.5f);
        else
            coinposjet = 0;
    }

    public virtual void Start()
    {
        // a and y are truncated when stored below: omul = (int)1.5 = 1 and droneheight = (int)2.5
        // = 2.
        float a = 1.5f;
        float y = 2.5f;
        int z = 0;
        coinmultiplierbackup = 1;
        coinmultiplier = coinmultiplierbackup;
        doublecoin = false;
        doublefirst = true;
        carSpeed = 5;
        first = true;
        gap = 40;
        planegap = 490;
        cargap = 50;
        scoregap = 2;
        previous = 0;
        guiscore.text = "0";
        coinscore.text = "0";
        xpos = 0;
        xposcount = 0;
        coinpos = 0;
        runstart = 800;
        omul = (int) a;
        randvar = 90;
        previousplane = 1;
        ssheight = 10;
        droneheight = (int) y;
        previousback = 0;
        previoustwist = 0;
        // Integer Random.Range excludes its maximum, so the first attack starts somewhere in z
        // 400..699.
        backwardsstartbackup = UnityEngine.Random.Range(400, 700);
        backwardsstart = backwardsstartbackup;
        backwardslength = 300;
        jetpacklength = 600;
        jetpackinitialpos = 0;
        firstfly = true;
        jetpackstart = 50;
        jetpacking = false;
        jetfirst = true;
        coinno = 1;
        jetcoingap = 7;
        jetcointotalno = 40;
        coinposjet = 0;
        doublecoinstartpos = 0;
        doublecoinlength = 600;
        doublecoinpercent = 100f;
        jetpercent = 100f;
        temp = z;
        tempjet = z;
        powerrand = 1;
        lifepercent = 0;
        doublelifefirst = true;
        doublelifefirst = true;
        doublelife = false;
        doublelifelength = 400;
        gaugeheight = 0;
    }

    public virtual System.Collections.IEnumerator MoveObject(Transform thisTransform, Vector3 startPos,
        Vector3 endPos, float time)
    {
        // i advances by deltaTime / time each frame. Vector3.Lerp clamps t to 1, so the frame
        // where i passes 1 lands exactly on endPos.
        float i = 0;
        float rate = 1 / time;

        while (i < 1)
        {
            i = i + Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    /// <summary>
    /// Turns the camera and records the start position right away. After 4 seconds it spawns the
    /// bomber gap units behind the player, which the attack code uses as the bomb origin, and
    /// starts the attack.
    /// </summary>
    public virtual System.Collections.IEnumerator backwardstuffs()
    {
        // Set before the wait so that Update sees backwards on the next frame and does not start
        // this coroutine again while intpos is still in the 16-unit trigger window.
        backwards = true;
        frontcamera.animation.Play("cameratwist");
        backwardsinitialpos = intpos;

        yield return
            new WaitForSeconds(4);

        newbomberb =
            (Transform) UnityEngine.Object.Instantiate(builtbomber,
                new Vector3(0, planeheight + 10, gameObject.transform.position.z - gap), Quaternion.Euler(0, 0, 0));

        // firstfly lets Update play the fly-away animation once at the end of the attack.
        backwardsattacking = true;
        firstfly = true;
    }

    public virtual System.Collections.IEnumerator jetdown()
    {
        // Waits 1.7 seconds, then lowers the player 30 units over 1 second, which mirrors the rise
        // in jetpackstuff.
        yield return
            new WaitForSeconds(1.7f);

        StartCoroutine_Auto(MoveObject(gameObject.transform, gameObject.transform.position,
            new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 30, gameObject.transform.position.z),
            1));

        UnityEngine.Object.Destroy(jetpack.gameObject);
        // Clearing both flags here means no attack state carries over past the landing.
        backwards = false;
        backwardsattacking = false;

        yield return
            new WaitForSeconds(2.7f);

        int a = 0;
        // After another 2.7 seconds, y is set to exactly 0 wherever the lerp ended.
        Vector3 y = gameObject.transform.position;
        y.y = a;
        gameObject.transform.position = y;
    }

    public virtual System.Collections.IEnumerator jetpackstuff()
    {
        // Timeline: at 1 s the jet is made, at 1.4 s the jump animations play, at 1.8 s a 1-second
        // rise of 30 starts, and at 2.8 s the coin line is laid. Each step checks playing and z >
        // 30 again, so a stopped game or a player near the start skips the rest.
        yield return
            new WaitForSeconds(1);

        if (PONMenu.playing)
            if (!(gameObject.transform.position.z <= 30))
            {
                Debug.Log("JETTTTTT");
                jetpack =
                    (Transform) UnityEngine.Object.Instantiate(jet,
                        new Vector3(gameObject.transform.position.x,
                            gameObject.transform.position.y - 0.4f, gameObject.transform.position.z),
                        Quaternion.Euler(0, 0, 0));

                // Parenting makes the jet move with the player.
                jetpack.transform.parent = gameObject.transform;
            }

        yield return
            new WaitForSeconds(0.4f);

        if (PONMenu.playing)
            if (!(gameObject.transform.position.z <= 30))
            {
                kid.animation.Play("Jump");
                kid.animation.PlayQueued("Attack_stance");
                gameObject.animation.Play("myjump");
            }

        yield return
            new WaitForSeconds(0.4f);

        if (PONMenu.playing)
            if (!(gameObject.transform.position.z <= 30))
                StartCoroutine_Auto(MoveObject(gameObject.transform, gameObject.transform.position,
                    new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 30,
                        gameObject.transform.position.z), 1));

        yield return
            new WaitForSeconds(1);

        if (PONMenu.playing)
            if (!(gameObject.transform.position.z <= 30))
            {
                frontcamera.animation.Play("resetjet");
                // Integer division: 600 / 7 = 85, minus 15 gives 70 coins, placed at z + 7 through
                // z + 490.
                jetcointotalno = jetpacklength / jetcoingap - 15;
                for (;
                    coinno <= jetcointotalno;)
                {
                    // Every tenth coin has a 70% chance to call switchit, so the line can change
                    // lane only in blocks of ten coins.
                    if (coinno % 10 == 0 && UnityEngine.Random.Range(0, 100) < 70)
                        switchit();

                    // Placed 1 above the player's current height, which by this step is the raised
                    // flying height.
                    UnityEngine.Object.Instantiate(coin,
                        new Vector3(coinposjet, gameObject.transform.position.y + 1,
                            gameObject.transform.position.z + coinno * jetcoingap), Quaternion.Euler(90, 0, 0));

                    coinno = coinno + 1;
                }
            }
    }

    public virtual void Update()
    {
        float gn = 2.5f;
        if (doublelife)
        {
            if (doublelifefirst)
            {
                doublelifefirst = false;
                kid.animation.Stop();
                kid.animation.Play("Run");
                halos.active = true;
                doublelifestartpos = intpos;
                doublelifegauge.active = true;
            }

            // Integer gauge maths. With doublelifelength 400, 100 units in gives templife 10000,
            // 10000 / 400 = 25, so lifepercent is 75.
            templife = 100 * (intpos - doublelifestartpos);
            lifepercent = 100 - templife / doublelifelength;
            // Ends after the length or when play stops, and returns the kid to the run or jetpack
            // stance to match the current state.
            if (intpos > doublelifestartpos + doublelifelength || !PONMenu.playing)
            {
                doublelife = false;
                doublelifefirst = true;
                kid.animation.Stop();
                if (!jetpacking)
                    kid.animation.Play("N-Run");
                else
                    kid.animation.Play("Attack_stance");

                doublelifegauge.active = false;
                halos.active = false;
            }
        }

        if (doublecoin)
        {
            if (doublefirst)
            {
                doublecoinstartpos = intpos;
                doublefirst = false;
                doublegauge.active = true;
            }

            // Same gauge scheme over 600 units. When it ends, the multiplier is restored and
            // doublefirst re-armed for the next pickup.
            temp = 100 * (intpos - doublecoinstartpos);
            doublecoinpercent = 100 - temp / doublecoinlength;
            if (intpos > doublecoinstartpos + doublecoinlength || !PONMenu.playing)
            {
                doublecoin = false;
                doublefirst = true;
                coinmultiplier = coinmultiplierbackup;
                doublegauge.active = false;
            }
        }

        if (jetpacking)
        {
            // Clearing these every frame keeps a backwards attack from running alongside the
            // jetpack.
            backwards = false;
            backwardsattacking = false;
            if (jetfirst && PONMenu.playing)
            {
                // Integer range 900..1099, added to the next attack position so the attack does
                // not begin right after landing.
                backwardsstart = backwardsstart + UnityEngine.Random.Range(jetpacklength + 300, jetpacklength + 500);
                jetpackinitialpos = intpos;
                Debug.Log(RuntimeServices.op_Addition("jetpacking start at ", jetpackinitialpos));
                frontcamera.animation.Play("camerajet");
                StartCoroutine_Auto(jetpackstuff());
                jetfirst = false;
                // Tripled here and divided by 3 when the jetpack ends.
                myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeed * 3;
                doublejet.active = true;
            }

            tempjet = 100 * (intpos - jetpackinitialpos);
            // Example: 150 units into 600 gives 15000 / 600 = 25, so jetpercent is 75.
            jetpercent = 100 - tempjet / jetpacklength;
            // Uses >= where the other two effects use >, so the jetpack ends on exactly 600 units
            // travelled.
            if (intpos >= jetpackinitialpos + jetpacklength || !PONMenu.playing)
            {
                doublejet.active = false;
                Debug.Log("jetpacking stopped");
                jetfirst = true;
                jetpacking = false;
                backwards = false;
                backwardsattacking = false;
                kid.animation.Play("Skill1");
                kid.animation.PlayQueued("Jump");
                kid.animation.PlayQueued("N-Run");
                myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeed / 3;
                // Resets the coin index so the next jetpack lays a full line again.
                coinno = 1;

                if (PONMenu.playing)
                    StartCoroutine_Auto(jetdown());
            }
        }

        // While within backwardslength of the start, a bomb falls at each multiple of 30 past the
        // first 50 units. For a start at 500, bombs fall at 570, 600 … 780 (eight), for those
        // positions reached after the 4-second wait sets backwardsattacking.
        if (backwardsattacking)
            if (intpos < backwardsinitialpos + backwardslength)
            {
                if (intpos > backwardsinitialpos + 50 && intpos % 30 == 0)
                {
                    currentback = intpos;
                    Debug.Log(RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, currentback), "  "),
                        previousback));

                    if (previousback != currentback)
                    {
                        UnityEngine.Object.Instantiate(builtbomb,
                            new Vector3(newbomberb.transform.position.x + 1, newbomberb.transform.position.y,
                                newbomberb.transform.position.z), Quaternion.Euler(0, 0, 0));

                        Debug.Log("BOMB");
                    }

                    // Updated at each multiple of 30, so later frames on the same intpos do not
                    // drop another bomb.
                    previousback = currentback;
                }
            }
            else if (intpos > backwardsinitialpos + backwardslength + 10)
            {
                // Nothing happens for the first 10 units after backwardslength. After that the
                // bomber flies away once, and past 40 units the attack ends and the next one is
                // pushed 1000..1499 units ahead.
                if (firstfly)
                {
                    ((Transform) newbomberb.FindChild("PA_ArchlightBomber")).animation.Play("flyaway");
                    firstfly = false;
                }

                if (intpos > backwardsinitialpos + backwardslength + 40)
                {
                    backwardsattacking = false;
                    backwards = false;
                    backwardsstart = backwardsstart + UnityEngine.Random.Range(1000, 1500);
                    frontcamera.animation.Play("resetjet");
                }
            }

        // UnityScript parseInt truncates z; for example 80.7 becomes 80.
        intpos = UnityBuiltins.parseInt(gameObject.transform.position.z);
        // Once z passes runstart (800), carSpeed is 25, and nothing in this script lowers it.
        if (!(gameObject.transform.position.z <= runstart))
            carSpeed = 25;

        // Lane from x. For example, x = 2 is neither above 3 nor below -3, so the player counts as
        // centre, with xpos 0 and xposcount 1.
        if (!(gameObject.transform.position.x <= 3))
        {
            xpos = 3.5f;
            xposcount = 2;
        }
        else if (!(gameObject.transform.position.x >= -3))
        {
            xpos = -3.5f;
            xposcount = 0;
        }
        else
        {
            xpos = 0;
            xposcount = 1;
        }

        // carSpeed is only ever 5 or 25 here, so spawns sit gap * 2 = 80 ahead before runstart and
        // 120 after it.
        if (!(carSpeed >= 15))
            mul = (int) gn;
        else
            mul = 3;

        int lane, choice;
        Transform shooter;

        // Spawns only on a multiple of gap, during play, with no attack running or due within 100
        // units, and no jetpack.
        if (intpos % gap == 0 && PONMenu.playing && !backwards && intpos < backwardsstart - 100 && !jetpacking)
        {
            // Example: z 80.3 gives intpos 80 (a multiple of 40) and current 2.
            current = (int) (gameObject.transform.position.z / gap);
            if (previous != current)
            {
                rand = UnityEngine.Random.Range(0, 100);

                // Roughly 20% item 0, 21% item 1, 20% item 2 and 39% item 3; item 4 is not
                // produced by the roll.
                if (rand < 20)
                    item = 0;
                else if (rand <= 40)
                    item = 1;
                else if (rand <= 60)
                    item = 2;
                else if (rand <= 100)
                    item = 3;

                // Avoids repeating the last item by stepping one past it and wrapping 5 to 0; a
                // roll of 3 after a 3 is the only path to item 4, the bomber.
                if (item == previousitem)
                {
                    item++;
                    if (item == 5)
                        item = 0;
                }

                lane = xposcount;
                if (lane == 0)
                {
                    // The left and right lanes use the same table: shooter with robot, warrior,
                    // drone, tank, or centred bomber.
                    choice = item;
                    if (choice == 0)
                    {
                        // Shooters are placed gap * 2 ahead regardless of mul and ssheight (10)
                        // above planeheight; createRobo places a robot 8 units before each shooter
                        // 1.3 seconds later.
                        shooter =
                            (Transform) UnityEngine.Object.Instantiate(fSpaceShooter,
                                new Vector3(xpos, planeheight + ssheight, gameObject.transform.position.z + gap * 2),
                                Quaternion.identity);

                        StartCoroutine_Auto(createRobo((int) shooter.transform.position.z, xpos));
                    }
                    else if (choice == 1)
                        UnityEngine.Object.Instantiate(epa_warrior,
                            new Vector3(xpos, planeheight + 0.8f, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 180, 0));
                    else if (choice == 2)
                        UnityEngine.Object.Instantiate(epa_drone,
                            new Vector3(xpos, planeheight + droneheight, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 180, 0));
                    else if (choice == 3)
                        UnityEngine.Object.Instantiate(builttank,
                            new Vector3(xpos, planeheight + 1.3f, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 180, 0));
                    else if (choice == 4)
                        UnityEngine.Object.Instantiate(builtbomber,
                            new Vector3(0, planeheight + 0.8f, gameObject.transform.position.z + gap * mul + 10),
                            Quaternion.Euler(0, 180, 0));
                }
                else if (lane == 1)
                {
                    // The centre lane differs from the side lanes in two ways: the shooter brings
                    // robots in all three lanes, and item 1 is a bridge at x -3.54, turned 90
                    // degrees, placed gap * omul + 10 = 50 ahead.
                    choice = item;
                    if (choice == 0)
                    {
                        shooter =
                            (Transform) UnityEngine.Object.Instantiate(fSpaceShooter,
                                new Vector3(xpos, planeheight + ssheight, gameObject.transform.position.z + gap * 2),
                                Quaternion.identity);

                        StartCoroutine_Auto(createRobo((int) shooter.transform.position.z, xpos));
                        StartCoroutine_Auto(createRobo((int) shooter.transform.position.z, -(3.5f)));
                        StartCoroutine_Auto(createRobo((int) shooter.transform.position.z, 3.5f));
                    }
                    else if (choice == 1)
                        UnityEngine.Object.Instantiate(builtbridge,
                            new Vector3(-3.54f, planeheight + 1.2f, gameObject.transform.position.z + gap * omul + 10),
                            Quaternion.Euler(0, 90, 0));
                    else if (choice == 2)
                        UnityEngine.Object.Instantiate(epa_drone,
                            new Vector3(xpos, planeheight + droneheight, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 180, 0));
                    else if (choice == 3)
                        UnityEngine.Object.Instantiate(builttank,
                            new Vector3(xpos, planeheight + 1.3f, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 180, 0));
                    else if (choice == 4)
                        UnityEngine.Object.Instantiate(builtbomber,
                            new Vector3(0, planeheight + 0.8f, gameObject.transform.position.z + gap * mul + 10),
                            Quaternion.Euler(0, 180, 0));
                }
                else if (lane == 2)
                {
                    choice = item;
                    if (choice == 0)
                    {
                        shooter =
                            (Transform) UnityEngine.Object.Instantiate(fSpaceShooter,
                                new Vector3(xpos, planeheight + ssheight, gameObject.transform.position.z + gap * 2),
                                Quaternion.identity);

                        StartCoroutine_Auto(createRobo((int) shooter.transform.position.z, xpos));
                    }
                    else if (choice == 1)
                        UnityEngine.Object.Instantiate(epa_warrior,
                            new Vector3(xpos, planeheight + 0.8f, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 180, 0));
                    else if (choice == 2)
                        UnityEngine.Object.Instantiate(epa_drone,
                            new Vector3(xpos, planeheight + droneheight, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 180, 0));
                    else if (choice == 3)
                        UnityEngine.Object.Instantiate(builttank,
                            new Vector3(xpos, planeheight + 1.3f, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 180, 0));
                    else if (choice == 4)
                        UnityEngine.Object.Instantiate(builtbomber,
                            new Vector3(0, planeheight + 0.8f, gameObject.transform.position.z + gap * mul + 10),
                            Quaternion.Euler(0, 180, 0));
                }

                // 20% of spawns also get a pickup: 40% jetpack, 30% coin bonus, 30% shield, which
                // comes to 8%, 6% and 6% of all spawns.
                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    powerrand = UnityEngine.Random.Range(0, 100);
                    if (powerrand < 40)
                    {
                        powerjetpack =
                            (Transform) UnityEngine.Object.Instantiate(powerjettemplate,
                                new Vector3(xpos, planeheight + 2, gameObject.transform.position.z + gap * mul),
                                Quaternion.Euler(0, 0, 0));

                        // The jetpack pickup is scaled down to 0.05 on every axis.
                        powerjetpack.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                    }
                    else if (powerrand < 70)
                        UnityEngine.Object.Instantiate(cointemplate,
                            new Vector3(xpos, planeheight + 2, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(0, 0, 0));
                    else
                        UnityEngine.Object.Instantiate(shieldtemplate,
                            new Vector3(xpos, planeheight + 2, gameObject.transform.position.z + gap * mul),
                            Quaternion.Euler(270, 0, 0));
                }

                // Stored only when a spawn happened, so the repeat check compares consecutive
                // spawns.
                previousitem = item;
            }

            // Updated on every frame at a multiple of gap, even when a spawn is skipped.
            previous = (int) (gameObject.transform.position.z / gap);
        }

        // The twist triggers anywhere in a 16-unit window, from backwardsstart to backwardsstart +
        // 15.
        if (intpos >= backwardsstart && intpos <= backwardsstart + 15 && !jetpacking)
        {
            Debug.Log("twist");
            Debug.Log("twisting");
            if (!backwards)
                StartCoroutine_Auto(backwardstuffs());
        }

        int coinlane;
        // Checks run just after each multiple of cargap (z % 50 between 0 and 1) and only for z >
        // 0. For example, z 100.4 gives currentcar 2.
        if (!(gameObject.transform.position.z % cargap <= 0))
            if (!(gameObject.transform.position.z % cargap >= 1))
                if (!(gameObject.transform.position.z <= 0))
                {
                    currentcar = (int) (gameObject.transform.position.z / cargap);
                    if (previouscar != currentcar)
                    {
                        rand = UnityEngine.Random.Range(0, 100);

                        if (rand < 50)
                            item = 0;
                        else
                            item = 1;

                        // 30% chance of a ground coin. A player in lane 0 gets it at x 3.5; lanes
                        // 1 and 2 get it at x -3.5.
                        if (UnityEngine.Random.Range(0, 100) < 30)
                        {
                            coinlane = xposcount;
                            if (coinlane == 0)
                                coinpos = 3.5f;
                            else if (coinlane == 1)
                                coinpos = -3.5f;
                            else if (coinlane == 2)
                                coinpos = -3.5f;
                            // Placed one cargap (50) ahead of the player.
                            UnityEngine.Object.Instantiate(builtCoin0,
                                new Vector3(coinpos, groundheight - 0.86f,
                                    gameObject.transform.position.z + cargap * 1),
                                Quaternion.identity);
                        }
                    }

                    previouscar = (int) (gameObject.transform.position.z / cargap);
                }

        // Adds 8 once per scoregap step, checked just after each multiple. For example, z 10.4
        // gives currentscore 5.
        if (!(gameObject.transform.position.z % scoregap <= 0))
            if (!(gameObject.transform.position.z % scoregap >= 1))
            {
                currentscore = (int) (gameObject.transform.position.z / scoregap);
                if (previousscore != currentscore)
                {
                    score = score + 8;
                    guiscore.text = RuntimeServices.op_Addition(string.Empty, score);
                }

                previousscore = (int) (gameObject.transform.position.z / scoregap);
            }

        // Re-arms plane spawning once the player is more than 10 units into each 500-unit window.
        if (intpos % 500 > 10)
            first = true;
        
        // Spawns a plane in the first 6 units of each 500-unit window. previousplane starts at 1
        // in Start, so intpos 0 at the start also counts.
        if (intpos % 500 >= 0 && intpos % 500 <= 5 && PONMenu.playing)
        {
            currentplane = intpos;
            if (previousplane != currentplane && first)
            {
                first = false;
                Debug.Log("plane");
                // The plane is placed 750 ahead, on the ground at y 0.1.
                UnityEngine.Object.Instantiate(builtPlane2,
                    new Vector3(0, 0.1f, gameObject.transform.position.z + 750), Quaternion.identity);

                // Each plane adds 2.5 to forwardSpeed until it reaches 40; for example, 37.5
                // becomes 40 and then stops growing.
                if (!(myFirstPersonController.forwardSpeed >= 40))
                    myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeed + 2.5f;
            }

            previousplane = currentplane;
        }
    }

    public virtual void Main()
    {
        // Every spawn height adds planeheight, so this shifts them all down by 0.8.
        planeheight = -(0.8f);
    }
}
