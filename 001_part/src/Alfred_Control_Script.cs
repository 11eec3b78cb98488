/*
 * Moves a player character forward each frame, turns touch input into lane changes, jumps, double
 * jumps, slides and a 45-second gorilla mode, and steers it through 90-degree hallway turns
 * signalled by spawner_script. Animator parameters carry most of the state: input and triggers set
 * them, and Update reads back the current clip and transition hashes to clear one-shot requests
 * and to stop forward motion while a crash or catch bool is set. OnTriggerEnter chooses by
 * collider tag and current animation whether an obstacle, nurse or doc is cleared or ends the run;
 * ending coroutines show the diamond panel and freeze time, and keepGoing clears the crash and
 * catch state. Start must run before Update, because it finds the scene objects and fills the lane
 * fields that every lane change and turn reads; sideJumpCheck refills those fields after each
 * completed turn.
 */
using System.Collections;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Needs an Animator and an AudioSource on the same GameObject. Start also needs objects named
/// pause_button, spawner, runner, resumeTimer_text, diamond_panel and canisterSound, and one tagged
/// alfredCollider.
/// </summary>
[System.Serializable]
public class Alfred_Control_Script : MonoBehaviour
{
    /// <summary>
    /// fp is where the current swipe began and lp is its latest point, both in screen pixels.
    /// </summary>
    private Vector2 fp;
    private Vector2 lp;
    /// <summary>
    /// Minimum swipe length, set in Start to 3% of screen height; on a 1920-pixel-high screen that
    /// is 57.6 pixels.
    /// </summary>
    private float dragDistance;
    /// <summary>
    /// Armed when a touch begins and disarmed after the first swipe action, so one touch gives at
    /// most one lane change, jump or slide however far it moves.
    /// </summary>
    private bool toggle;
    /// <summary>
    /// Latch that allows one gorilla start or stop per touch; Update clears it when the touch ends.
    /// </summary>
    private bool doubleTap;
    /// <summary>
    /// Static, so other scripts can read the count without a reference; Start resets it to 0.
    /// </summary>
    [System.NonSerialized] public static int pillsCollected;
    /// <summary>
    /// Number of double jumps available; each double jump spends one and each creamSoda pickup adds
    /// one.
    /// </summary>
    public int creamSodaCount;
    /// <summary>
    /// Static forward speed in units per second, shared by every script that reads it.
    /// </summary>
    [System.NonSerialized] public static float speed;
    private float minSpeed;
    private float maxSpeed;
    private float speedMult;
    /// <summary>
    /// Seconds accumulated from Time.deltaTime; the speed ramp in Update is computed from it.
    /// </summary>
    private float customTime;
    public float speedFactor;
    public Animator anim;
    public bool alfredCatch;
    public bool docCatch;
    /// <summary>
    /// catchVal and crashVal are 1 or 0 and multiply the forward step, so a catch or crash stops
    /// the character without touching speed.
    /// </summary>
    private int catchVal;
    private float crashVal;
    private bool crash;
    [System.NonSerialized] public static bool crashed;
    /// <summary>
    /// True for one second after entering a zipline trigger; while set, OnTriggerEnter skips every
    /// obstacle and boss check.
    /// </summary>
    private bool powerUpEnter;
    private float liftSpeed;
    /// <summary>
    /// Lane requests, not the current lane: each stays set only while the character slides toward
    /// that lane, and laneInt keeps the last lane asked for.
    /// </summary>
    public bool firstLane;
    public bool midLane;
    public bool thirdLane;
    /// <summary>
    /// Per-frame lane-change step input, deltaTime times liftSpeed.
    /// </summary>
    private float weight;
    public int jumpHash;
    public int doubleJumpHash;
    public int runHash;
    public int runToSlide;
    public int runToJump;
    public int slideToRun;
    public int slideToJump;
    public int jumpToSlide;
    public int jumpToDoubleJump;
    public int doubleJumpToSlide;
    public int slideHash;
    public int leftHash;
    public int rightHash;
    public int leftToSlide;
    public int rightToSlide;
    public int leftToJump;
    public int rightToJump;
    public int ziplineHash;
    private int gorillaJumpHash;
    private int gorillaDoubleJumpHash;
    private int gorillaLeftHash;
    private int gorillaRightHash;
    /// <summary>
    /// Hash of the active transition on layer 0, or 0 when none; refreshed each Update and compared
    /// against the transition hashes built in the constructor.
    /// </summary>
    public int currentTransitionHash;
    public int currentClipHash;
    private int nextClipHash;
    private GameObject nurse;
    private Animator nurseAnim;
    public AudioClip[] nurseFallVO;
    /// <summary>
    /// Target Time.timeScale for the short slow motion when the nurse is slid into; set to 1.6 /
    /// speed.
    /// </summary>
    private float slowFactor;
    private GameObject doc;
    private Animator docAnim;
    /// <summary>
    /// timeSlowCheck eases time down to slowFactor, then timeDelay sets timeFixCheck to ease it
    /// back to 1; timeCount is when the current easing began.
    /// </summary>
    private bool timeFixCheck;
    private bool timeSlowCheck;
    private float timeCount;
    public float alfredZ;
    public float alfredX;
    private GameObject alfredCld;
    private float alfredCldPosX;
    private float alfredCldSclZ;
    private float alfredCldSclX;
    private UI_pauseButton_script_02 pauseScript;
    private bool paused;
    private spawner_script spawnerScript;
    public GameObject canisterSound;
    public GameObject slideIcon;
    public AudioClip powerUpSound;
    public AudioClip doubleJumpSound;
    public AudioClip jumpSound;
    public AudioClip sideSound;
    public AudioClip slideSound;
    public AudioClip crashSound;
    public AudioClip drinksSound;
    public AudioClip tripSound;
    public AudioClip jeffCrashSound;
    public AudioClip ziplineSound;
    public AudioClip nurseCatchSound;
    public AudioClip docCatchSound;
    public AudioClip[] voClips;
    public AudioClip gorillaStart;
    public AudioClip gorillaEnd;
    /// <summary>
    /// voCheck allows voice lines; voTimeInc is the level time in seconds after which the next line
    /// may play.
    /// </summary>
    private bool voCheck;
    private int voRandInt;
    private int voPrevRandInt;
    private int voTimeInc;
    /// <summary>
    /// Set by turnAxisCheck and cleared when the 90-degree turn completes; while either is set,
    /// touch input is ignored.
    /// </summary>
    private bool turnRight;
    private bool turnLeft;
    /// <summary>
    /// rotY is the rounded yaw at the start of a turn and rotTime is turn progress from 0 to 1,
    /// used to blend the position.
    /// </summary>
    private float rotY;
    private float rotTime;
    /// <summary>
    /// centerPos is the world coordinate of the middle lane on axis sideAxis (0 for x, 2 for z);
    /// sideDirection is plus or minus 2, the offset of the lane on the character's right.
    /// sideJumpCheck sets all three.
    /// </summary>
    private float centerPos;
    private float sideDirection;
    private int sideAxis;
    /// <summary>
    /// Public flag that allows turnAxisCheck to run once the character reaches the turn zone;
    /// turnAxisCheck clears it.
    /// </summary>
    public bool turnCheck;
    /// <summary>
    /// Position when a turn starts; the turn blends from it to the new hallway line.
    /// </summary>
    private Vector3 posFixed;
    /// <summary>
    /// laneInt is 1, 2 or 3 for the last requested lane; turnAxisCheck maps it to laneTurn of -2, 0
    /// or 2 to keep the lane offset through a turn.
    /// </summary>
    private int laneInt;
    private int laneTurn;
    /// <summary>
    /// Public flags that stay true until the side-step coroutine resumes on a later frame, marking
    /// a side step that was just requested.
    /// </summary>
    public bool rightJumpCheck;
    public bool leftJumpCheck;
    public Material hallwayMat;
    public Texture[] hallwayTextures;
    private int hallwayTextRandInt;
    private int hallwayTextPrevRandInt;
    private GameObject diamondPanel;
    /// <summary>
    /// Time.time when gorilla mode last started or resumed.
    /// </summary>
    private float gorillaTime;
    [System.NonSerialized] public static bool gorillaOn;
    public GameObject gorilla;
    private GameObject gorillaHold;
    private Animator gorillaAnim;
    /// <summary>
    /// True for one second after gorilla mode starts, so the third tap of a quick triple tap cannot
    /// end it right away.
    /// </summary>
    private bool gorillaDelay;
    /// <summary>
    /// Seconds of gorilla time left, written by gorillaOff; it limits a resumed gorilla run only
    /// while gorillaPaused is set.
    /// </summary>
    private float gorillaPauseTime;
    /// <summary>
    /// Set when a zipline interrupts gorilla mode; it keeps the remaining time counting after
    /// gorillaResume and is cleared when gorilla mode ends for good.
    /// </summary>
    private bool gorillaPaused;
    private gorillaTimer gorillaTimerScript;
    private resumeTimer resumeTextScript;

    /// <summary>
    /// Sets both motion multipliers to 1 and hashes the full-path names of the Base Layer states
    /// and transitions that Update and OnTriggerEnter compare against.
    /// </summary>
    public Alfred_Control_Script()
    {
        catchVal = 1;
        crashVal = 1;
        liftSpeed = 6.5f;
        jumpHash = Animator.StringToHash("Base Layer.Jump");
        doubleJumpHash = Animator.StringToHash("Base Layer.DoubleJump");
        runHash = Animator.StringToHash("Base Layer.Run");
        // Transition hashes use the "Source -> Destination" full-path form so they compare equal
        // to AnimatorTransitionInfo.fullPathHash.
        runToSlide = Animator.StringToHash("Base Layer.Run -> Base Layer.Slide");
        runToJump = Animator.StringToHash("Base Layer.Run -> Base Layer.Jump");
        slideToRun = Animator.StringToHash("Base Layer.Slide -> Base Layer.Run");
        slideToJump = Animator.StringToHash("Base Layer.Slide -> Base Layer.Jump");
        jumpToSlide = Animator.StringToHash("Base Layer.Jump -> Base Layer.Slide");
        jumpToDoubleJump = Animator.StringToHash("Base Layer.Jump -> Base Layer.DoubleJump");
        doubleJumpToSlide = Animator.StringToHash("Base Layer.DoubleJump -> Base Layer.Slide");
        slideHash = Animator.StringToHash("Base Layer.Slide");
        leftHash = Animator.StringToHash("Base Layer.Left");
        rightHash = Animator.StringToHash("Base Layer.Right");
        leftToSlide = Animator.StringToHash("Base Layer.Left -> Base Layer.Slide");
        rightToSlide = Animator.StringToHash("Base Layer.Right -> Base Layer.Slide");
        leftToJump = Animator.StringToHash("Base Layer.Left -> Base Layer.Jump");
        rightToJump = Animator.StringToHash("Base Layer.Right -> Base Layer.Jump");
        ziplineHash = Animator.StringToHash("Base Layer.Zipline");
    }

    /// <summary>
    /// Every run starts with one double jump available.
    /// </summary>
    public virtual void Awake()
    {
        creamSodaCount = 1;
    }

    /// <summary>
    /// Finds the scene objects and resets the shared statics for a new run. It ends with countdown,
    /// which may freeze time until the resume timer runs.
    /// </summary>
    public virtual void Start()
    {
        alfredCld = GameObject.FindGameObjectWithTag("alfredCollider");
        // Keeps the collider's starting x offset and x and z scales so gorillaOff can restore them
        // after gorilla mode enlarges the collider.
        alfredCldPosX = alfredCld.transform.localPosition.x;
        alfredCldSclZ = alfredCld.transform.localScale.z;
        alfredCldSclX = alfredCld.transform.localScale.x;
        // The speed ramp starts at 18 and is capped at 45.
        minSpeed = 18f;
        speed = minSpeed;
        anim = (Animator) GetComponent(typeof(Animator));
        pauseScript =
            (UI_pauseButton_script_02) GameObject.Find("pause_button")
            .GetComponent(typeof(UI_pauseButton_script_02));
        spawnerScript = (spawner_script) GameObject.Find("spawner")
            .GetComponent(typeof(spawner_script));
        canisterSound = GameObject.Find("canisterSound");
        dragDistance = Screen.height * 0.03f;
        // Boss pool slot 0 is used as the nurse and slot 1 as the doc in all boss checks.
        nurse = spawnerScript.bossesPool[0];
        nurseAnim = (Animator) nurse.GetComponent(typeof(Animator));
        doc = spawnerScript.bossesPool[1];
        docAnim = (Animator) doc.GetComponent(typeof(Animator));
        turnRight = false;
        turnLeft = false;
        // Fills the lane fields from the starting yaw so lane changes work before the first turn.
        sideJumpCheck();
        maxSpeed = 45f;
        turnCheck = false;
        // Starts on texture index 3 and records it as the previous pick, so the first turn chooses
        // a different texture.
        hallwayMat.mainTexture = hallwayTextures[3];
        hallwayTextPrevRandInt = 3;
        // 99 never equals an index from Random.Range(0, voClips.Length) when there are fewer than
        // 100 clips, so the first voice pick is accepted on the first draw.
        voPrevRandInt = 99;
        voTimeInc = 1;
        rightJumpCheck = false;
        leftJumpCheck = false;
        voCheck = true;
        powerUpEnter = false;
        diamondPanel = GameObject.Find("diamond_panel");
        diamondPanel.SetActive(false);
        pillsCollected = 0;
        timeFixCheck = false;
        timeSlowCheck = false;
        crashed = false;
        // The gorilla model is created once and kept hidden; gorilla mode only toggles it on and
        // off.
        gorillaHold = (GameObject) Instantiate(gorilla);
        gorillaAnim = (Animator) gorillaHold.GetComponent(typeof(Animator));
        gorillaHold.SetActive(false);
        gorillaDoubleJumpHash = Animator.StringToHash("Base Layer.gorillaDoubleJump");
        gorillaJumpHash = Animator.StringToHash("Base Layer.gorillaJump");
        gorillaLeftHash = Animator.StringToHash("Base Layer.gorillaLeft");
        gorillaRightHash = Animator.StringToHash("Base Layer.gorillaRight");
        gorillaTimerScript = (gorillaTimer) GameObject.Find("runner").GetComponent(typeof(gorillaTimer));
        resumeTextScript =
            (resumeTimer) GameObject.Find("resumeTimer_text").GetComponent(typeof(resumeTimer));
        countdown();
    }

    /// <summary>
    /// Each frame, in this order: read crash and catch state, move forward, handle touches, run
    /// turns and lane slides, clear one-shot animator requests, scale animation speed, start voice
    /// and time-scale easing, and run the gorilla timer.
    /// </summary>
    public virtual void Update()
    {
        var trueVariable = true;
        // The crash and catch bools are read before the move so the step this frame is already
        // zero.
        crash = anim.GetBool("CrashCond");
        if (crash == trueVariable)
        {
            crashVal = 0;
        }
        else
        {
            crashVal = 1;
        }

        alfredCatch = anim.GetBool("CatchCond");
        docCatch = anim.GetBool("docCatchCond");
        if (alfredCatch == trueVariable || docCatch == trueVariable)
        {
            catchVal = 0;
        }
        else
        {
            catchVal = 1;
        }

        // Speed is 18 + 0.15 × seconds, clamped at 45; after 60 s it is 27, and the cap is reached
        // at 180 s.
        customTime += Time.deltaTime;
        speedMult = customTime * 0.15f;
        // currentClipHash is still from the previous frame here, because it is refreshed only
        // after the move.
        if (currentClipHash == ziplineHash)
        {
            speed = 30;
        }
        else
        {
            speed = Mathf.Clamp(minSpeed + speedMult, 0, maxSpeed);
        }

        // World-space step along the facing; either multiplier at 0 makes it zero.
        Vector3 m = transform.forward * Time.deltaTime * speed * crashVal * catchVal;
        transform.Translate(m, Space.World);
        // Lane step per frame is sin(weight × π/2); at 60 fps weight is about 0.108 and the step
        // about 0.17 units, so a 2-unit lane change takes about 12 frames.
        weight = Time.deltaTime * liftSpeed;
        currentClipHash = anim.GetCurrentAnimatorStateInfo(0).fullPathHash;
        currentTransitionHash = anim.GetAnimatorTransitionInfo(0).fullPathHash;
        paused = pauseScript.isPaused;
        var touchesArray = Input.touches;
        foreach (Touch t in touchesArray)
        {
            // Swipes are ignored while paused, turning, crashed or with time frozen.
            if (!paused && !turnRight && !turnLeft && !anim.GetBool("CrashCond") && !(Time.timeScale <= 0))
            {
                if (t.phase == TouchPhase.Began)
                {
                    // Touches that begin in the top tenth of the screen never arm a swipe.
                    if (!(t.position.y >= Screen.height * 0.9f))
                    {
                        toggle = true;
                        fp = t.position;
                    }
                }

                if (t.phase == TouchPhase.Moved && toggle == trueVariable)
                {
                    lp = t.position;
                    // Acts once movement passes dragDistance on either axis; the larger axis then
                    // decides between a side swipe and a vertical swipe.
                    if (Mathf.Abs(lp.x - fp.x) > dragDistance || !(Mathf.Abs(lp.y - fp.y) <= dragDistance))
                    {
                        toggle = false;
                        // Example: dx = 80 and dy = 30 gives a horizontal swipe, and a positive dx
                        // means right; a tie goes to the vertical branch.
                        if (!(Mathf.Abs(lp.x - fp.x) <= Mathf.Abs(lp.y - fp.y)))
                        {
                            if (!(lp.x <= fp.x))
                            {
                                rightJump();
                            }
                            else
                            {
                                leftJump();
                            }
                        }
                        else if (!(lp.y <= fp.y))
                        {
                            // Swipe up. In normal mode a jump is requested unless already in Jump;
                            // while in Jump with no transition running, one cream soda buys a
                            // double jump.
                            if (!gorillaOn)
                            {
                                anim.SetBool("DoubleJumpCond", false);
                                if (jumpHash != currentClipHash)
                                {
                                    jumpCheck();
                                }
                                else if (currentTransitionHash == 0 && creamSodaCount > 0)
                                {
                                    anim.SetBool("DoubleJumpCond", true);
                                    // Random.Range with integer bounds returns 0, 1 or 2, which
                                    // picks the double-jump variant.
                                    anim.SetFloat("DoubleJumpRand", Random.Range(0, 3));
                                    creamSodaCount--;
                                    GetComponent<AudioSource>().PlayOneShot(doubleJumpSound, 0.3f);
                                }
                            }
                            else if (gorillaHold.activeSelf)
                            {
                                // In gorilla mode a jump starts only from outside both gorilla
                                // jump clips, and a double jump only from the gorilla jump clip.
                                // The character and the gorilla animator are triggered together.
                                if (gorillaJumpHash != currentClipHash &&
                                    gorillaDoubleJumpHash != currentClipHash)
                                {
                                    anim.SetTrigger("gorillaJumpCond");
                                    gorillaAnim.SetTrigger("JumpCond");
                                    GetComponent<AudioSource>().PlayOneShot(jumpSound, 0.5f);
                                    // The doc copies the jump when it is active.
                                    if (doc.activeSelf)
                                    {
                                        StartCoroutine(docJump());
                                    }

                                    StartCoroutine(gorillaJump());
                                }
                                else if (currentClipHash == gorillaJumpHash && creamSodaCount > 0)
                                {
                                    anim.SetTrigger("gorillaDoubleJumpCond");
                                    gorillaAnim.SetTrigger("DoubleJumpCond");
                                    creamSodaCount--;
                                    GetComponent<AudioSource>()
                                        .PlayOneShot(doubleJumpSound, 0.3f);
                                }
                            }
                        }
                        else if (!gorillaOn)
                        {
                            // Swipe down slides only outside gorilla mode, and the slide request
                            // is dropped again while the doc has the character caught.
                            slideCheck();
                            if (docCatch == trueVariable)
                            {
                                anim.SetInteger("SlideCond", 0);
                            }
                        }
                    }
                }
            }

            // A second tap starts gorilla mode only outside the top strip, with no crash or catch,
            // time running and no zipline current or coming next.
            if (t.tapCount == 2)
            {
                if (!(t.position.y >= Screen.height * 0.9f))
                {
                    if (!doubleTap)
                    {
                        if (!gorillaOn)
                        {
                            if (!paused)
                            {
                                if (!anim.GetBool("CrashCond"))
                                {
                                    if (!anim.GetBool("CatchCond"))
                                    {
                                        if (!anim.GetBool("docCatchCond"))
                                        {
                                            if (!(Time.timeScale <= 0))
                                            {
                                                if (currentClipHash != ziplineHash)
                                                {
                                                    if (anim
                                                        .GetNextAnimatorStateInfo(0)
                                                        .fullPathHash != ziplineHash)
                                                    {
                                                        // The latch is set before the store check, so a tap
                                                        // with no gorilla item in stock still uses up this
                                                        // touch.
                                                        doubleTap = true;
                                                        // One "gorilla" item is taken from the player's
                                                        // StoreInventory balance for each start.
                                                        if (StoreInventory.GetItemBalance("gorilla") >
                                                            0)
                                                        {
                                                            StoreInventory.TakeItem("gorilla", 1);
                                                            anim.SetTrigger("gorillaRunCond");
                                                            gorillaTime = Time.time;
                                                            gorillaOn = true;
                                                            gorillaHold.SetActive(true);
                                                            // Shifts the collider 0.5 on local x and scales it
                                                            // to 1.5 × 1.4 × 1.3 for the gorilla body;
                                                            // gorillaOff puts back the cached values.
                                                            var temp = alfredCldPosX + 0.5f;
                                                            var temp_02 = alfredCld.transform.localPosition;
                                                            var temp_03 = temp_02.x = temp;
                                                            alfredCld.transform.localPosition = temp_02;
                                                            var temp_04 = 1.4f;
                                                            var temp_05 = alfredCld.transform.localScale;
                                                            var temp_06 = temp_05.y = temp_04;
                                                            alfredCld.transform.localScale = temp_05;
                                                            var temp_07 = 1.3f;
                                                            var temp_08 = alfredCld.transform.localScale;
                                                            var temp_09 = temp_08.z = temp_07;
                                                            alfredCld.transform.localScale = temp_08;
                                                            var temp_10 = 1.5f;
                                                            var temp_11 = alfredCld.transform.localScale;
                                                            var temp_12 = temp_11.x = temp_10;
                                                            alfredCld.transform.localScale = temp_11;
                                                            gorillaTimerScript.powerUpsBg.SetActive(true);
                                                            gorillaTimerScript.gorillaIcon.SetActive(true);
                                                            // Blocks the triple-tap stop for one second; the
                                                            // taps of a quick triple tap are separate touches,
                                                            // so the third could otherwise stop the mode just
                                                            // started by the second.
                                                            StartCoroutine(gorillaOffDelay());
                                                            GetComponent<AudioSource>()
                                                                .PlayOneShot(gorillaStart, 1.7f);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (t.tapCount == 3)
            {
                // A third tap ends gorilla mode early, with the same screen, state and zipline
                // checks as starting it, once gorillaDelay has passed.
                if (!(t.position.y >= Screen.height * 0.9f))
                {
                    if (!doubleTap)
                    {
                        if (gorillaOn)
                        {
                            if (!gorillaDelay)
                            {
                                if (!paused)
                                {
                                    if (!anim.GetBool("CrashCond"))
                                    {
                                        if (!anim.GetBool("CatchCond"))
                                        {
                                            if (!anim.GetBool("docCatchCond"))
                                            {
                                                if (!(Time.timeScale <= 0))
                                                {
                                                    if (currentClipHash != ziplineHash)
                                                    {
                                                        if (anim
                                                            .GetNextAnimatorStateInfo(0)
                                                            .fullPathHash !=
                                                            ziplineHash)
                                                        {
                                                            doubleTap = true;
                                                            gorillaOff();
                                                            anim.SetTrigger("gorillaOverCond");
                                                            // Clearing the flag makes the next start use the
                                                            // full 45 seconds, not time left over from a
                                                            // zipline.
                                                            gorillaPaused = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Frees the latch for the next touch.
            if (t.phase == TouchPhase.Ended)
            {
                doubleTap = false;
            }
        }

        // The turn starts once the character is within 180 units of the turn point on its facing
        // axis, for yaws of 0, 90, 180 and 270.
        if (turnCheck)
        {
            // Yaw counts as 0 when it lies within 0.001 of it; the other cases use the same 0.001
            // window around 90, 180 and 270.
            if (!(transform.eulerAngles.y <= -0.001f) && !(transform.eulerAngles.y >= 0.001f))
            {
                if (!(transform.position.z <= spawnerScript.hallwayZ - 180))
                {
                    turnAxisCheck();
                }
            }
            else if (!(transform.eulerAngles.y <= 89.999f) && !(transform.eulerAngles.y >= 90.001f))
            {
                if (!(transform.position.x <= spawnerScript.hallwayX - 180))
                {
                    turnAxisCheck();
                }
            }
            else if (!(transform.eulerAngles.y <= 179.999f) && !(transform.eulerAngles.y >= 180.001f))
            {
                if (!(transform.position.z >= spawnerScript.hallwayZ + 180))
                {
                    turnAxisCheck();
                }
            }
            else if (!(transform.eulerAngles.y <= 269.999f) && !(transform.eulerAngles.y >= 270.001f))
            {
                if (!(transform.position.x >= spawnerScript.hallwayX + 180))
                {
                    turnAxisCheck();
                }
            }
        }

        if (turnRight)
        {
            // Turns at 270 degrees per second, so a 90-degree turn takes about a third of a
            // second.
            var temp = Mathf.MoveTowardsAngle(transform.eulerAngles.y, rotY + 90, Time.deltaTime * 270);
            var temp_02 = transform.eulerAngles;
            var temp_03 = temp_02.y = temp;
            transform.eulerAngles = temp_02;
            // Progress through the turn: halfway through, yaw is rotY + 45 and rotTime is 0.5.
            rotTime = Mathf.InverseLerp(rotY, rotY + 90, transform.eulerAngles.y);
            // turnAxis picks the world axis (-1 for z, 1 for x) that is moved onto the new hallway
            // line while rotating.
            if (spawnerScript.turnAxis == -1)
            {
                // With turnDirection 1 and laneTurn 2, z moves from posFixed.z to hallwayZ - 172
                // as rotTime goes from 0 to 1, keeping the lane offset.
                var temp_04 = Mathf.Lerp(posFixed[2],
                    spawnerScript.hallwayZ - 170 * spawnerScript.turnDirection -
                    laneTurn * spawnerScript.turnDirection, rotTime);
                var temp_05 = transform.position;
                var temp_06 = temp_05.z = temp_04;
                transform.position = temp_05;
            }
            else if (spawnerScript.turnAxis == 1)
            {
                var temp_07 = Mathf.Lerp(posFixed[0],
                    spawnerScript.hallwayX + 170 * spawnerScript.turnDirection +
                    laneTurn * spawnerScript.turnDirection, rotTime);
                var temp_08 = transform.position;
                var temp_09 = temp_08.x = temp_07;
                transform.position = temp_08;
            }

            // On reaching the target yaw, snaps yaw and position exactly, ends the turn, sets
            // bossesCheck on the spawner and recomputes the lane fields for the new heading.
            if (!(transform.eulerAngles.y <= rotY + 89.999f))
            {
                var temp_10 = rotY + 90;
                var temp_11 = transform.eulerAngles;
                var temp_12 = temp_11.y = temp_10;
                transform.eulerAngles = temp_11;
                if (spawnerScript.turnAxis == -1)
                {
                    var temp_13 = spawnerScript.hallwayZ - 170 * spawnerScript.turnDirection -
                        laneTurn * spawnerScript.turnDirection;
                    var temp_14 = transform.position;
                    var temp_15 = temp_14.z = temp_13;
                    transform.position = temp_14;
                }
                else if (spawnerScript.turnAxis == 1)
                {
                    var temp_16 = spawnerScript.hallwayX + 170 * spawnerScript.turnDirection +
                        laneTurn * spawnerScript.turnDirection;
                    var temp_17 = transform.position;
                    var temp_18 = temp_17.x = temp_16;
                    transform.position = temp_17;
                }

                turnRight = false;
                spawnerScript.bossesCheck = true;
                sideJumpCheck();
            }
            else if (!(transform.eulerAngles.y <= -0.001f))
            {
                // Turning right from 270 aims at 360, which is read back as a yaw near 0, so the
                // test above is not met; this branch snaps to 0 and sets x with the turnAxis 1
                // formula.
                if (!(transform.eulerAngles.y >= 0.001f))
                {
                    var temp_10 = 0;
                    var temp_11 = transform.eulerAngles;
                    var temp_12 = temp_11.y = temp_10;
                    transform.eulerAngles = temp_11;
                    var temp_13 = spawnerScript.hallwayX + 170 * spawnerScript.turnDirection +
                        laneTurn * spawnerScript.turnDirection;
                    var temp_14 = transform.position;
                    var temp_15 = temp_14.x = temp_13;
                    transform.position = temp_14;
                    turnRight = false;
                    spawnerScript.bossesCheck = true;
                    sideJumpCheck();
                }
            }
        }

        if (turnLeft)
        {
            // Rotates toward rotY - 90 at the same 270 degrees per second.
            var temp = Mathf.MoveTowardsAngle(transform.eulerAngles.y, rotY - 90, Time.deltaTime * 270);
            var temp_02 = transform.eulerAngles;
            var temp_03 = temp_02.y = temp;
            transform.eulerAngles = temp_02;
            // From rotY 0 the target is -90, read back as yaws falling from 360 toward 270, so
            // progress is measured on 360 to 270.
            if (rotY != 0)
            {
                rotTime = Mathf.InverseLerp(rotY, rotY - 90, transform.eulerAngles.y);
            }
            else
            {
                rotTime = Mathf.InverseLerp(360, 270, transform.eulerAngles.y);
            }

            if (spawnerScript.turnAxis == -1)
            {
                var temp_04 = Mathf.Lerp(posFixed[2],
                    spawnerScript.hallwayZ + 170 * spawnerScript.turnDirection -
                    laneTurn * spawnerScript.turnDirection, rotTime);
                var temp_05 = transform.position;
                var temp_06 = temp_05.z = temp_04;
                transform.position = temp_05;
            }
            else if (spawnerScript.turnAxis == 1)
            {
                var temp_07 = Mathf.Lerp(posFixed[0],
                    spawnerScript.hallwayX - 170 * spawnerScript.turnDirection +
                    laneTurn * spawnerScript.turnDirection, rotTime);
                var temp_08 = transform.position;
                var temp_09 = temp_08.x = temp_07;
                transform.position = temp_08;
            }

            // Snaps yaw and position once past rotY - 90; for rotY 0 this test cannot be met
            // because yaw reads near 270, so the branch below finishes that turn.
            if (!(transform.eulerAngles.y >= rotY - 89.999f))
            {
                var temp_10 = rotY - 90;
                var temp_11 = transform.eulerAngles;
                var temp_12 = temp_11.y = temp_10;
                transform.eulerAngles = temp_11;
                if (spawnerScript.turnAxis == -1)
                {
                    var temp_13 = spawnerScript.hallwayZ + 170 * spawnerScript.turnDirection -
                        laneTurn * spawnerScript.turnDirection;
                    var temp_14 = transform.position;
                    var temp_15 = temp_14.z = temp_13;
                    transform.position = temp_14;
                }
                else if (spawnerScript.turnAxis == 1)
                {
                    var temp_16 = spawnerScript.hallwayX - 170 * spawnerScript.turnDirection +
                        laneTurn * spawnerScript.turnDirection;
                    var temp_17 = transform.position;
                    var temp_18 = temp_17.x = temp_16;
                    transform.position = temp_17;
                }

                turnLeft = false;
                spawnerScript.bossesCheck = true;
                sideJumpCheck();
            }
            else if (!(transform.eulerAngles.y <= 269.999f))
            {
                // Finishes a left turn from 0: snaps yaw to 270 and sets z with the turnAxis -1
                // formula.
                if (!(transform.eulerAngles.y >= 270.001f))
                {
                    var temp_10 = 270;
                    var temp_11 = transform.eulerAngles;
                    var temp_12 = temp_11.y = temp_10;
                    transform.eulerAngles = temp_11;
                    var temp_13 = spawnerScript.hallwayZ + 170 * spawnerScript.turnDirection -
                        laneTurn * spawnerScript.turnDirection;
                    var temp_14 = transform.position;
                    var temp_15 = temp_14.z = temp_13;
                    transform.position = temp_14;
                    turnLeft = false;
                    spawnerScript.bossesCheck = true;
                    sideJumpCheck();
                }
            }
        }

        // Slides toward the left lane at centerPos - sideDirection; with sideDirection 2 and
        // centerPos 10 that is 8.
        if (firstLane)
        {
            laneInt = 1;
            if (sideAxis == 0)
            {
                var temp = Mathf.MoveTowards(transform.position.x, centerPos + sideDirection * -1,
                    Mathf.Sin(weight * Mathf.PI * 0.5f));
                var temp_02 = transform.position;
                var temp_03 = temp_02.x = temp;
                transform.position = temp_02;
            }
            else if (sideAxis == 2)
            {
                var temp = Mathf.MoveTowards(transform.position.z, centerPos + sideDirection * -1,
                    Mathf.Sin(weight * Mathf.PI * 0.5f));
                var temp_02 = transform.position;
                var temp_03 = temp_02.z = temp;
                transform.position = temp_02;
            }

            // The request ends once the position is more than 1.999 from centre, meaning the outer
            // lane is reached, and LeftCond is cleared.
            if (transform.position[sideAxis] > centerPos + 1.999f ||
                !(transform.position[sideAxis] >= centerPos - 1.999f))
            {
                firstLane = false;
                anim.SetBool("LeftCond", false);
            }
        }

        if (thirdLane)
        {
            laneInt = 3;
            if (sideAxis == 0)
            {
                var temp = Mathf.MoveTowards(transform.position.x, centerPos + sideDirection,
                    Mathf.Sin(weight * Mathf.PI * 0.5f));
                var temp_02 = transform.position;
                var temp_03 = temp_02.x = temp;
                transform.position = temp_02;
            }
            else if (sideAxis == 2)
            {
                var temp = Mathf.MoveTowards(transform.position.z, centerPos + sideDirection,
                    Mathf.Sin(weight * Mathf.PI * 0.5f));
                var temp_02 = transform.position;
                var temp_03 = temp_02.z = temp;
                transform.position = temp_02;
            }

            if (transform.position[sideAxis] > centerPos + 1.999f ||
                !(transform.position[sideAxis] >= centerPos - 1.999f))
            {
                thirdLane = false;
                anim.SetBool("RightCond", false);
            }
        }

        // The middle-lane request ends and both side bools clear once the position is within 0.001
        // of centerPos.
        if (midLane)
        {
            laneInt = 2;
            if (sideAxis == 0)
            {
                var temp = Mathf.MoveTowards(transform.position.x, centerPos, Mathf.Sin(weight * Mathf.PI * 0.5f));
                var temp_02 = transform.position;
                var temp_03 = temp_02.x = temp;
                transform.position = temp_02;
            }
            else if (sideAxis == 2)
            {
                var temp = Mathf.MoveTowards(transform.position.z, centerPos, Mathf.Sin(weight * Mathf.PI * 0.5f));
                var temp_02 = transform.position;
                var temp_03 = temp_02.z = temp;
                transform.position = temp_02;
            }

            if (!(transform.position[sideAxis] >= centerPos + 0.001f))
            {
                if (!(transform.position[sideAxis] <= centerPos - 0.001f))
                {
                    midLane = false;
                    anim.SetBool("RightCond", false);
                    anim.SetBool("LeftCond", false);
                }
            }
        }

        // JumpCond works as a one-shot request: once a transition into Jump or DoubleJump is
        // running, or a zipline plays, it is reset so it cannot fire again.
        if (anim.GetInteger("JumpCond") == 1)
        {
            if (currentTransitionHash == runToJump || currentTransitionHash == jumpToDoubleJump ||
                currentTransitionHash == slideToJump || currentTransitionHash == leftToJump ||
                currentTransitionHash == rightToJump || currentClipHash == ziplineHash)
            {
                anim.SetInteger("JumpCond", 0);
            }
        }

        // SlideCond is reset the same way once any transition into Slide starts or a zipline
        // plays.
        if (anim.GetInteger("SlideCond") == 1)
        {
            if (currentTransitionHash == runToSlide || currentTransitionHash == doubleJumpToSlide ||
                currentTransitionHash == leftToSlide || currentTransitionHash == rightToSlide ||
                currentTransitionHash == jumpToSlide || currentClipHash == ziplineHash)
            {
                anim.SetInteger("SlideCond", 0);
            }
        }

        // Animation plays faster with speed: at speed 31.5, speedFactor is 0.5 and both animators
        // run at 1.15×; on a zipline or during a catch both run at 1×.
        speedFactor = Mathf.InverseLerp(minSpeed, maxSpeed, speed);
        if (currentClipHash != ziplineHash && !anim.GetBool("CatchCond") && !anim.GetBool("docCatchCond"))
        {
            anim.speed = Mathf.Lerp(1f, 1.3f, speedFactor);
            gorillaAnim.speed = anim.speed;
        }
        else
        {
            anim.speed = 1f;
            gorillaAnim.speed = anim.speed;
        }

        // Started every frame; VO itself returns at once unless the next voice slot has come.
        StartCoroutine(VO());
        if (timeSlowCheck)
        {
            // Lerp clamps its factor at 1, so time reaches exactly slowFactor 1/18 s of game time
            // after the start, which lets the exact comparison end the slowdown.
            Time.timeScale = Mathf.Lerp(1f, slowFactor, (Time.time - timeCount) * 18);
            if (Mathf.Approximately(Time.timeScale, slowFactor))
            {
                timeSlowCheck = false;
                StartCoroutine(timeDelay());
            }
        }

        if (timeFixCheck)
        {
            // Eases back to normal speed over 1/14 s after timeDelay starts it.
            Time.timeScale = Mathf.Lerp(slowFactor, 1f, (Time.time - timeCount) * 14);
            if (Mathf.Approximately(Time.timeScale, 1f))
            {
                timeFixCheck = false;
            }
        }

        // Updates the gorilla timer and ends the mode when its time runs out; the fill shows the
        // share of 45 seconds still left.
        if (gorillaOn)
        {
            if (gorillaPaused)
            {
                // After a zipline resume the limit is the remaining seconds, not 45.
                if (!(Time.time - gorillaTime <= gorillaPauseTime))
                {
                    gorillaOff();
                    anim.SetTrigger("gorillaOverCond");
                    gorillaPaused = false;
                }

                // Example: 20 s remained at the zipline and 5 s have passed since resuming, so 45
                // - 20 + 5 = 30 and the fill is 1 - 30/45, about 0.33.
                gorillaTimerScript.timerCircle.GetComponent<Image>().fillAmount =
                    1f - Mathf.InverseLerp(0, 45f, 45f - gorillaPauseTime + (Time.time - gorillaTime));
            }
            else
            {
                if (!(Time.time - gorillaTime <= 45f))
                {
                    gorillaOff();
                    anim.SetTrigger("gorillaOverCond");
                }

                gorillaTimerScript.timerCircle.GetComponent<Image>()
                    .fillAmount = 1f - Mathf.InverseLerp(0, 45f, Time.time - gorillaTime);
            }
        }
    }

    /// <summary>
    /// Ends gorilla mode: hides the model and UI, puts the collider back to its cached size and
    /// stores the seconds left for a later resume.
    /// </summary>
    public void gorillaOff()
    {
        gorillaOn = false;
        gorillaHold.SetActive(false);
        var temp = alfredCldPosX;
        var temp_02 = alfredCld.transform.localPosition;
        var temp_03 = temp_02.x = temp;
        alfredCld.transform.localPosition = temp_02;
        // The y scale goes back to a fixed 1, not a cached value.
        var temp_04 = 1f;
        var temp_05 = alfredCld.transform.localScale;
        var temp_06 = temp_05.y = temp_04;
        alfredCld.transform.localScale = temp_05;
        var temp_07 = alfredCldSclZ;
        var temp_08 = alfredCld.transform.localScale;
        var temp_09 = temp_08.z = temp_07;
        alfredCld.transform.localScale = temp_08;
        var temp_10 = alfredCldSclX;
        var temp_11 = alfredCld.transform.localScale;
        var temp_12 = temp_11.x = temp_10;
        alfredCld.transform.localScale = temp_11;
        gorillaTimerScript.powerUpsBg.SetActive(false);
        gorillaTimerScript.gorillaIcon.SetActive(false);
        GetComponent<AudioSource>().PlayOneShot(gorillaEnd, 1.25f);
        // Remaining seconds, taken from what was left after a resume; gorillaUpdate only uses this
        // when gorillaPaused is set.
        gorillaPauseTime = (gorillaPaused ? gorillaPauseTime : 45f) - (Time.time - gorillaTime);
    }

    /// <summary>
    /// Runs for one second from a gorilla start; Update checks the flag before allowing a
    /// triple-tap stop.
    /// </summary>
    public virtual IEnumerator gorillaOffDelay()
    {
        gorillaDelay = true;
        yield return new WaitForSeconds(1f);
        gorillaDelay = false;
    }

    /// <summary>
    /// A gorilla hit ends gorilla mode instead of the run, and turns the collider off for 0.8 s so
    /// the same obstacle does not hit again at once.
    /// </summary>
    public virtual IEnumerator gorillaCrash()
    {
        gorillaOff();
        anim.SetTrigger("gorillaOverCond");
        gorillaPaused = false;
        alfredCld.GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(0.8f);
        alfredCld.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Only for character objects with one of these clone names does the collider grow to 2.1 high
    /// during a gorilla jump, returning to the gorilla height of 1.4 after 0.9 s.
    /// </summary>
    public virtual IEnumerator gorillaJump()
    {
        if (gameObject.name == "skateboarder(Clone)" || gameObject.name == "skateboarder_black(Clone)" ||
            gameObject.name == "skateboarder_blue(Clone)" ||
            gameObject.name == "skateboarder_green(Clone)" || gameObject.name == "skateboarder_red(Clone)" ||
            gameObject.name == "Bolts_original(Clone)" || gameObject.name == "Bolts_blue(Clone)" ||
            gameObject.name == "Bolts_mohawk(Clone)" ||
            gameObject.name == "Bolts_ninja(Clone)" || gameObject.name == "Bolts_red(Clone)")
        {
            var temp = 2.1f;
            var temp_02 = alfredCld.transform.localScale;
            var temp_03 = temp_02.y = temp;
            alfredCld.transform.localScale = temp_02;
            yield return new WaitForSeconds(0.9f);
            var temp_04 = 1.4f;
            var temp_05 = alfredCld.transform.localScale;
            var temp_06 = temp_05.y = temp_04;
            alfredCld.transform.localScale = temp_05;
        }
    }

    /// <summary>
    /// Same start-up as a double-tap start, without spending a store item or starting gorillaDelay;
    /// gorillaPaused stays set, so the remaining time still applies.
    /// </summary>
    public void gorillaResume()
    {
        anim.SetTrigger("gorillaRunCond");
        gorillaTime = Time.time;
        gorillaOn = true;
        gorillaHold.SetActive(true);
        var temp = alfredCldPosX + 0.5f;
        var temp_02 = alfredCld.transform.localPosition;
        var temp_03 = temp_02.x = temp;
        alfredCld.transform.localPosition = temp_02;
        var temp_04 = 1.4f;
        var temp_05 = alfredCld.transform.localScale;
        var temp_06 = temp_05.y = temp_04;
        alfredCld.transform.localScale = temp_05;
        var temp_07 = 1.3f;
        var temp_08 = alfredCld.transform.localScale;
        var temp_09 = temp_08.z = temp_07;
        alfredCld.transform.localScale = temp_08;
        var temp_10 = 1.5f;
        var temp_11 = alfredCld.transform.localScale;
        var temp_12 = temp_11.x = temp_10;
        alfredCld.transform.localScale = temp_11;
        gorillaTimerScript.powerUpsBg.SetActive(true);
        gorillaTimerScript.gorillaIcon.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(gorillaStart, 1.7f);
    }

    /// <summary>
    /// The low time scale is held for 0.55 / speed seconds of scaled time before the ease back
    /// begins; at speed 32 that is about 0.017 s.
    /// </summary>
    public virtual IEnumerator timeDelay()
    {
        yield return new WaitForSeconds(0.55f / speed);
        timeFixCheck = true;
        timeCount = Time.time;
    }

    /// <summary>
    /// Runs as a coroutine so a catch can wait for its animation before freezing the game.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        // Obstacle and boss checks are skipped while riding a zipline and for a second after
        // entering one; pickups below are still handled.
        if (currentClipHash != ziplineHash)
        {
            if (!powerUpEnter)
            {
                if (other.gameObject.tag == "jeffersonCollider")
                {
                    StartCoroutine(jeffCrash());
                }

                // The nurse is ignored during both gorilla jump clips.
                if (other.gameObject.tag == "nurse" && gorillaJumpHash != currentClipHash &&
                    gorillaDoubleJumpHash != currentClipHash)
                {
                    if (gorillaOn)
                    {
                        StartCoroutine(gorillaCrash());
                    }
                    else if (slideHash != currentClipHash && currentTransitionHash != runToSlide &&
                             currentTransitionHash != jumpToSlide &&
                             currentTransitionHash != doubleJumpToSlide &&
                             currentTransitionHash != leftToSlide &&
                             currentTransitionHash != rightToSlide)
                    {
                        crashed = true;
                        anim.SetBool("CatchCond", true);
                        alfredCld.GetComponent<Collider>().enabled = false;
                        GetComponent<AudioSource>().Stop();
                        GetComponent<AudioSource>()
                            .PlayOneShot(nurseCatchSound, 1f);
                        voCheck = false;
                        yield return new WaitForSeconds(5.7f);
                        diamondPanel.SetActive(true);
                        Time.timeScale = 0;
                    }
                    else if (slideHash == currentClipHash || currentTransitionHash == runToSlide ||
                             currentTransitionHash == leftToSlide ||
                             currentTransitionHash == rightToSlide)
                    {
                        // Sliding into the nurse makes her fall and starts the slow motion. During
                        // a jump-to-slide or double-jump-to-slide transition neither this branch
                        // nor the catch runs.
                        nurseAnim.SetTrigger("FallCond");
                        GetComponent<AudioSource>().Stop();
                        GetComponent<AudioSource>()
                            .PlayOneShot(nurseFallVO[Random.Range(0, nurseFallVO.Length)], 1f);
                        timeSlowCheck = true;
                        timeCount = Time.time;
                        // Example: at speed 32, time slows to 0.05.
                        slowFactor = 1.6f / speed;
                    }
                }

                // The doc is cleared only by a double jump, or in gorilla mode by a gorilla double
                // jump; any other contact is a catch or a gorilla crash.
                if (other.gameObject.tag == "docCollider")
                {
                    if (gorillaOn)
                    {
                        if (gorillaDoubleJumpHash != currentClipHash)
                        {
                            StartCoroutine(gorillaCrash());
                        }
                    }
                    else
                    {
                        if (doubleJumpHash != currentClipHash)
                        {
                            if (currentTransitionHash != jumpToDoubleJump)
                            {
                                crashed = true;
                                anim.SetBool("docCatchCond", true);
                                alfredCld.GetComponent<Collider>().enabled = false;
                                GetComponent<AudioSource>().Stop();
                                GetComponent<AudioSource>().PlayOneShot(docCatchSound, 1f);
                                voCheck = false;
                                yield return new WaitForSeconds(5.5f);
                                diamondPanel.SetActive(true);
                                Time.timeScale = 0;
                            }
                        }
                    }
                }

                // Low obstacle: any jump or double jump, or a transition into one, clears it with
                // a trip sound; otherwise the run crashes.
                if (other.gameObject.tag == "triggerGeo")
                {
                    if (currentClipHash == jumpHash || currentClipHash == doubleJumpHash ||
                        currentTransitionHash == runToJump || currentTransitionHash == jumpToDoubleJump)
                    {
                        GetComponent<AudioSource>().PlayOneShot(tripSound, 1f);
                    }
                    else
                    {
                        StartCoroutine(Crash());
                    }
                }

                // Tall obstacle: only a double jump or the transition into one clears it.
                if (other.gameObject.tag == "tallTriggerGeo")
                {
                    if (currentClipHash == doubleJumpHash || currentTransitionHash == jumpToDoubleJump)
                    {
                        GetComponent<AudioSource>().PlayOneShot(tripSound, 1f);
                    }
                    else
                    {
                        StartCoroutine(Crash());
                    }
                }

                // Table: jumping, double jumping, sliding or entering a jump or slide from Run
                // clears it.
                if (other.gameObject.tag == "tableGeo")
                {
                    if (currentClipHash == jumpHash || currentClipHash == slideHash ||
                        currentClipHash == doubleJumpHash || currentTransitionHash == runToJump ||
                        currentTransitionHash == runToSlide)
                    {
                        // When sliding under it, the trip sound is skipped for the Bolts-named
                        // clone objects.
                        if (currentClipHash == slideHash)
                        {
                            if (gameObject.name != "Bolts_original(Clone)")
                            {
                                if (gameObject.name != "Bolts_blue(Clone)")
                                {
                                    if (gameObject.name != "Bolts_mohawk(Clone)")
                                    {
                                        if (gameObject.name != "Bolts_ninja(Clone)")
                                        {
                                            if (gameObject.name != "Bolts_red(Clone)")
                                            {
                                                GetComponent<AudioSource>().PlayOneShot(tripSound, 1f);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            GetComponent<AudioSource>().PlayOneShot(tripSound, 1f);
                        }
                    }
                    else
                    {
                        StartCoroutine(Crash());
                    }
                }
            }
        }

        if (other.gameObject.tag == "pill")
        {
            pillsCollected++;
            canisterSound.GetComponent<AudioSource>().Play();
        }

        if (other.gameObject.tag == "creamSoda")
        {
            creamSodaCount++;
            GetComponent<AudioSource>().PlayOneShot(drinksSound, 0.06f);
        }

        // Zipline pickup: sets ZiplineCond for one second, shows the spawner's canister power-up
        // and, if gorilla mode is on, stops it while saving the time left.
        if (other.gameObject.tag == "zipline")
        {
            powerUpEnter = true;
            anim.SetInteger("ZiplineCond", 1);
            GetComponent<AudioSource>().PlayOneShot(powerUpSound, 1f);
            spawnerScript.canistersPowerUp_01_hold.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(ziplineSound, 1f);
            if (gorillaOn)
            {
                gorillaOff();
                // Set after gorillaOff, so the first interruption saves 45 minus the elapsed time.
                gorillaPaused = true;
            }

            yield return new WaitForSeconds(1f);
            powerUpEnter = false;
            anim.SetInteger("ZiplineCond", 0);
            if (gorillaPaused)
            {
                // Resumes gorilla mode 2 s before the state that is playing after that first
                // second ends.
                yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length - 2f);
                gorillaResume();
            }
        }
    }

    /// <summary>
    /// Plays the jump sound only if the animator really starts moving to Jump, since jumpCheck may
    /// cancel the request.
    /// </summary>
    public virtual IEnumerator jumpSoundCheck()
    {
        // Resumes on a later frame, after the animator has acted on JumpCond, so the next-state
        // hash is meaningful.
        yield return typeof(WaitForEndOfFrame);
        nextClipHash = anim.GetNextAnimatorStateInfo(0).fullPathHash;
        if (nextClipHash == jumpHash)
        {
            GetComponent<AudioSource>().PlayOneShot(jumpSound, 0.5f);
        }
    }

    /// <summary>
    /// Same check for the slide sound, since slideCheck may cancel the slide.
    /// </summary>
    public virtual IEnumerator slideSoundCheck()
    {
        yield return typeof(WaitForEndOfFrame);
        nextClipHash = anim.GetNextAnimatorStateInfo(0).fullPathHash;
        if (nextClipHash == slideHash)
        {
            GetComponent<AudioSource>().PlayOneShot(slideSound, 0.18f);
        }
    }

    /// <summary>
    /// Obstacle hit. In gorilla mode it only ends gorilla mode; otherwise the run stops and the
    /// panel appears when the crash clip nears its end.
    /// </summary>
    public virtual IEnumerator Crash()
    {
        if (gorillaOn)
        {
            StartCoroutine(gorillaCrash());
            GetComponent<AudioSource>().PlayOneShot(crashSound, 0.5f);
        }
        else
        {
            crashed = true;
            alfredCld.GetComponent<Collider>().enabled = false;
            anim.SetBool("CrashCond", true);
            GetComponent<AudioSource>().PlayOneShot(crashSound, 0.5f);
            voCheck = false;
            yield return new WaitForSeconds(0.8f);
            // Total wait is 0.8 s plus the current clip length minus 0.6 s; a 2 s clip gives 2.2
            // s.
            yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length - 0.6f);
            diamondPanel.SetActive(true);
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Same as Crash, with a louder, different sound for the jeffersonCollider tag.
    /// </summary>
    public virtual IEnumerator jeffCrash()
    {
        if (gorillaOn)
        {
            StartCoroutine(gorillaCrash());
            GetComponent<AudioSource>().PlayOneShot(jeffCrashSound, 2f);
        }
        else
        {
            crashed = true;
            alfredCld.GetComponent<Collider>().enabled = false;
            anim.SetBool("CrashCond", true);
            GetComponent<AudioSource>().PlayOneShot(jeffCrashSound, 2f);
            voCheck = false;
            yield return new WaitForSeconds(0.8f);
            yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length - 0.6f);
            diamondPanel.SetActive(true);
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Continues after a crash or catch: clears the three end-of-run bools, lets voice lines play
    /// and restarts motion at once; the collider comes back 0.8 s later so the character does not
    /// hit the same thing again.
    /// </summary>
    public void keepGoing()
    {
        anim.SetBool("CrashCond", false);
        anim.SetBool("docCatchCond", false);
        anim.SetBool("CatchCond", false);
        voCheck = true;
        crashVal = 1;
        catchVal = 1;
        anim.SetTrigger("KeepGoing");
        StartCoroutine(resetAlCld());
    }

    public virtual IEnumerator resetAlCld()
    {
        yield return new WaitForSeconds(0.8f);
        alfredCld.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Requests a slide, then cancels it when the doc is active and less than 50 units ahead on the
    /// facing axis.
    /// </summary>
    public virtual void slideCheck()
    {
        alfredZ = transform.position.z;
        alfredX = transform.position.x;
        anim.SetInteger("SlideCond", 1);
        StartCoroutine(slideSoundCheck());
        if (doc.activeSelf)
        {
            if (!(transform.eulerAngles.y <= -0.001f) && !(transform.eulerAngles.y >= 0.001f))
            {
                // Facing 0 (+z): a doc 30 units ahead cancels the slide; one 60 ahead or behind
                // the character does not. The other headings use x or the negative direction.
                if (!(doc.transform.position.z - alfredZ >= 50))
                {
                    if (!(doc.transform.position.z <= alfredZ))
                    {
                        anim.SetInteger("SlideCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 89.999f) && !(transform.eulerAngles.y >= 90.001f))
            {
                if (!(doc.transform.position.x - alfredX >= 50))
                {
                    if (!(doc.transform.position.x <= alfredX))
                    {
                        anim.SetInteger("SlideCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 179.999f) && !(transform.eulerAngles.y >= 180.001f))
            {
                if (!(doc.transform.position.z - alfredZ <= -50))
                {
                    if (!(doc.transform.position.z >= alfredZ))
                    {
                        anim.SetInteger("SlideCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 269.999f) && !(transform.eulerAngles.y >= 270.001f))
            {
                if (!(doc.transform.position.x - alfredX <= -50))
                {
                    if (!(doc.transform.position.x >= alfredX))
                    {
                        anim.SetInteger("SlideCond", 0);
                    }
                }
            }
        }

        // With the nurse active and under 2.5 units ahead, JumpCond is reset; SlideCond is left as
        // set above.
        if (nurse.activeSelf)
        {
            if (!(transform.eulerAngles.y <= -0.001f) && !(transform.eulerAngles.y >= 0.001f))
            {
                if (!(nurse.transform.position.z - alfredZ >= 2.5f))
                {
                    if (!(nurse.transform.position.z <= alfredZ))
                    {
                        anim.SetInteger("JumpCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 89.999f) && !(transform.eulerAngles.y >= 90.001f))
            {
                if (!(nurse.transform.position.x - alfredX >= 2.5f))
                {
                    if (!(nurse.transform.position.x <= alfredX))
                    {
                        anim.SetInteger("JumpCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 179.999f) && !(transform.eulerAngles.y >= 180.001f))
            {
                if (!(nurse.transform.position.z - alfredZ <= -2.5f))
                {
                    if (!(nurse.transform.position.z >= alfredZ))
                    {
                        anim.SetInteger("JumpCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 269.999f) && !(transform.eulerAngles.y >= 270.001f))
            {
                if (!(nurse.transform.position.x - alfredX <= -2.5f))
                {
                    if (!(nurse.transform.position.x >= alfredX))
                    {
                        anim.SetInteger("JumpCond", 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Requests a jump with a random variant 0 to 2, then cancels it when the nurse is active and
    /// less than 50 units ahead on the facing axis.
    /// </summary>
    public virtual void jumpCheck()
    {
        alfredZ = transform.position.z;
        alfredX = transform.position.x;
        anim.SetInteger("JumpCond", 1);
        StartCoroutine(jumpSoundCheck());
        anim.SetFloat("JumpRand", Random.Range(0, 3));
        if (nurse.activeSelf)
        {
            if (!(transform.eulerAngles.y <= -0.001f) && !(transform.eulerAngles.y >= 0.001f))
            {
                if (!(nurse.transform.position.z - alfredZ >= 50))
                {
                    if (!(nurse.transform.position.z <= alfredZ))
                    {
                        anim.SetInteger("JumpCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 89.999f) && !(transform.eulerAngles.y >= 90.001f))
            {
                if (!(nurse.transform.position.x - alfredX >= 50))
                {
                    if (!(nurse.transform.position.x <= alfredX))
                    {
                        anim.SetInteger("JumpCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 179.999f) && !(transform.eulerAngles.y >= 180.001f))
            {
                if (!(nurse.transform.position.z - alfredZ <= -50))
                {
                    if (!(nurse.transform.position.z >= alfredZ))
                    {
                        anim.SetInteger("JumpCond", 0);
                    }
                }
            }
            else if (!(transform.eulerAngles.y <= 269.999f) && !(transform.eulerAngles.y >= 270.001f))
            {
                if (!(nurse.transform.position.x - alfredX <= -50))
                {
                    if (!(nurse.transform.position.x >= alfredX))
                    {
                        anim.SetInteger("JumpCond", 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the lane axis, middle-lane coordinate and right-hand sign for the current yaw: 0 uses x
    /// with +2, 90 uses z with -2, 180 uses x with -2 and 270 uses z with +2.
    /// </summary>
    public virtual void sideJumpCheck()
    {
        if (Mathf.Approximately(90f, transform.eulerAngles.y))
        {
            centerPos = spawnerScript.hallwayZfixed;
            sideDirection = -2;
            sideAxis = 2;
        }
        else if (Mathf.Approximately(180f, transform.eulerAngles.y))
        {
            centerPos = spawnerScript.hallwayXfixed;
            sideDirection = -2;
            sideAxis = 0;
        }
        else if (Mathf.Approximately(270f, transform.eulerAngles.y))
        {
            centerPos = spawnerScript.hallwayZfixed;
            sideDirection = 2;
            sideAxis = 2;
        }
        else
        {
            // During a turn, when yaw is not within about 0.001 of a right angle, the fields are
            // left unchanged.
            if (!Mathf.Approximately(0, transform.eulerAngles.y))
            {
                if (transform.eulerAngles.y <= -0.001f)
                {
                    return;
                }

                if (transform.eulerAngles.y >= 0.001f)
                {
                    return;
                }
            }

            centerPos = spawnerScript.hallwayXfixed;
            sideDirection = 2;
            sideAxis = 0;
        }
    }

    /// <summary>
    /// Right swipe. From the middle lane it moves to the right lane; from the left lane it moves to
    /// the middle; from the right lane, or while between lanes, it does nothing.
    /// </summary>
    public virtual void rightJump()
    {
        if (!crash && !alfredCatch && !docCatch)
        {
            // Counts as in the middle lane when within 0.001 of centerPos.
            if (!(transform.position[sideAxis] >= centerPos + 0.001f))
            {
                if (!(transform.position[sideAxis] <= centerPos - 0.001f))
                {
                    thirdLane = true;
                    GetComponent<AudioSource>().PlayOneShot(sideSound, 0.2f);
                    StartCoroutine(rightAnim());
                    return;
                }
            }

            // The left lane is the one more than 1.999 from centre against sideDirection. Example:
            // sideDirection 2, centerPos 10, position 8 qualifies.
            if (sideDirection != 2 || !(transform.position[sideAxis] < centerPos - 1.999f))
            {
                if (sideDirection != -2)
                {
                    return;
                }

                if (transform.position[sideAxis] <= centerPos + 1.999f)
                {
                    return;
                }
            }

            midLane = true;
            GetComponent<AudioSource>().PlayOneShot(sideSound, 0.2f);
            StartCoroutine(rightAnim());
        }
    }

    /// <summary>
    /// Left swipe, the mirror of rightJump: middle goes to left and right goes back to middle.
    /// </summary>
    public virtual void leftJump()
    {
        if (!crash && !alfredCatch && !docCatch)
        {
            if (!(transform.position[sideAxis] >= centerPos + 0.001f))
            {
                if (!(transform.position[sideAxis] <= centerPos - 0.001f))
                {
                    firstLane = true;
                    GetComponent<AudioSource>().PlayOneShot(sideSound, 0.2f);
                    StartCoroutine(leftAnim());
                    return;
                }
            }

            if (sideDirection != -2 || !(transform.position[sideAxis] < centerPos - 1.999f))
            {
                if (sideDirection != 2)
                {
                    return;
                }

                if (transform.position[sideAxis] <= centerPos + 1.999f)
                {
                    return;
                }
            }

            midLane = true;
            GetComponent<AudioSource>().PlayOneShot(sideSound, 0.2f);
            StartCoroutine(leftAnim());
        }
    }

    /// <summary>
    /// Starts the right side-step animation on the character, and on the gorilla too when gorilla
    /// mode is on.
    /// </summary>
    public virtual IEnumerator rightAnim()
    {
        if (gorillaOn)
        {
            // If a side step is already playing, it is cross-faded from its start so a quick
            // second swipe replays it.
            if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash == gorillaLeftHash ||
                anim.GetCurrentAnimatorStateInfo(0).fullPathHash == gorillaRightHash)
            {
                anim.CrossFade("gorillaRight", 0.5f, 0, 0);
                gorillaAnim.CrossFade("Right", 0.5f, 0, 0);
                rightJumpCheck = true;
                yield return typeof(WaitForEndOfFrame);
                rightJumpCheck = false;
            }
            else
            {
                anim.SetTrigger("gorillaRightCond");
                gorillaAnim.SetTrigger("RightCond");
                rightJumpCheck = true;
                yield return typeof(WaitForEndOfFrame);
                rightJumpCheck = false;
            }
        }
        else
        {
            if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash == leftHash ||
                anim.GetCurrentAnimatorStateInfo(0).fullPathHash == rightHash)
            {
                anim.CrossFade("Right", 0.5f, 0, 0);
                rightJumpCheck = true;
                yield return typeof(WaitForEndOfFrame);
                rightJumpCheck = false;
            }
            else
            {
                anim.SetBool("RightCond", true);
                rightJumpCheck = true;
                yield return typeof(WaitForEndOfFrame);
                rightJumpCheck = false;
            }
        }
    }

    /// <summary>
    /// Mirror of rightAnim for the left side step.
    /// </summary>
    public virtual IEnumerator leftAnim()
    {
        if (gorillaOn)
        {
            if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash == gorillaLeftHash ||
                anim.GetCurrentAnimatorStateInfo(0).fullPathHash == gorillaRightHash)
            {
                anim.CrossFade("gorillaLeft", 0.5f, 0, 0);
                gorillaAnim.CrossFade("Left", 0.5f, 0, 0);
                leftJumpCheck = true;
                yield return typeof(WaitForEndOfFrame);
                leftJumpCheck = false;
            }
            else
            {
                anim.SetTrigger("gorillaLeftCond");
                gorillaAnim.SetTrigger("LeftCond");
                leftJumpCheck = true;
                yield return typeof(WaitForEndOfFrame);
                leftJumpCheck = false;
            }
        }
        else
        {
            if (anim.GetCurrentAnimatorStateInfo(0).fullPathHash == leftHash ||
                anim.GetCurrentAnimatorStateInfo(0).fullPathHash == rightHash)
            {
                anim.CrossFade("Left", 0.5f, 0, 0);
                leftJumpCheck = true;
                yield return typeof(WaitForEndOfFrame);
                leftJumpCheck = false;
            }
            else
            {
                anim.SetBool("LeftCond", true);
                leftJumpCheck = true;
                yield return typeof(WaitForEndOfFrame);
                leftJumpCheck = false;
            }
        }
    }

    /// <summary>
    /// Starts a turn in the direction given by spawner turnRand (90 right, -90 left) and keeps the
    /// lane offset; any other value starts no turn. A new hallway texture is chosen each time.
    /// </summary>
    public virtual void turnAxisCheck()
    {
        // Rounding removes drift, so the turn target is an exact multiple of 90.
        rotY = Mathf.Round(transform.eulerAngles.y);
        turnCheck = false;
        posFixed = transform.position;
        if (spawnerScript.turnRand == 90)
        {
            turnRight = true;
        }
        else if (spawnerScript.turnRand == -90)
        {
            turnLeft = true;
        }

        if (laneInt == 1)
        {
            laneTurn = -2;
        }
        else if (laneInt == 2)
        {
            laneTurn = 0;
        }
        else if (laneInt == 3)
        {
            laneTurn = 2;
        }

        // Draws again until the index differs from the last one, so the same texture never shows
        // twice in a row.
        hallwayTextRandInt = Random.Range(0, hallwayTextures.Length);
        while (hallwayTextRandInt == hallwayTextPrevRandInt)
        {
            hallwayTextRandInt = Random.Range(0, hallwayTextures.Length);
        }

        hallwayMat.mainTexture = hallwayTextures[hallwayTextRandInt];
        hallwayTextPrevRandInt = hallwayTextRandInt;
    }

    /// <summary>
    /// Plays a random voice line at most once every 18 seconds of level time, lowering the game
    /// music while it plays.
    /// </summary>
    public virtual IEnumerator VO()
    {
        // The first line can play after 1 s, then after 19 s, 37 s and so on, as voTimeInc grows
        // by 18 each time.
        if (!(Time.timeSinceLevelLoad <= voTimeInc))
        {
            if (voCheck)
            {
                voRandInt = Random.Range(0, voClips.Length);
                while (voRandInt == voPrevRandInt)
                {
                    voRandInt = Random.Range(0, voClips.Length);
                }

                GetComponent<AudioSource>().PlayOneShot(voClips[voRandInt], 1f);
                voPrevRandInt = voRandInt;
                // Raised before the wait, so the calls started on the following frames skip until
                // the next slot.
                voTimeInc += 18;
                GameObject.Find("gameMusic").GetComponent<AudioSource>().volume = 0.3f;
                yield return new WaitForSeconds(voClips[voRandInt].length);
                GameObject.Find("gameMusic").GetComponent<AudioSource>().volume = 0.55f;
            }
        }
    }

    /// <summary>
    /// Waits a frame before making the doc jump, after the character's gorilla jump has been
    /// triggered.
    /// </summary>
    public virtual IEnumerator docJump()
    {
        yield return typeof(WaitForEndOfFrame);
        docAnim.SetInteger("JumpCond", 1);
    }

    /// <summary>
    /// Freezes time and starts the resume countdown only when all four tutorial keys are stored;
    /// otherwise the run starts without a countdown.
    /// </summary>
    public virtual void countdown()
    {
        if (PlayerPrefs.HasKey("drinksTutorial"))
        {
            if (PlayerPrefs.HasKey("gorillaTutorial"))
            {
                if (PlayerPrefs.HasKey("canistersTutorial"))
                {
                    if (PlayerPrefs.HasKey("howToPlayTutorial"))
                    {
                        Time.timeScale = 0;
                        resumeTextScript.timeStartCheck();
                        UI_diamondTimer_script.timeCheck = true;
                    }
                }
            }
        }
    }
}
