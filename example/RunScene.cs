// The run scene (gamePlay): the camera following the runner, the spawner with its prefabs and the
// playable characters, the HUD, the continue panel, pause and the tutorial bubbles. Also the host's
// part of a run: the states the runner's missing animator controller plays, and the touches and
// trigger contacts a device and the physics engine would give.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The character prefabs' names, in the order of gameOverCheck's skin list.</summary>
    public static readonly string[] CharacterNames = {
        "alfred", "alfred_villager", "alfred_fisherman", "alfred_golfer", "alfred_hawaiian",
        "Lulu", "Lulu_green", "Lulu_blue", "Lulu_orange", "Lulu_pink",
        "skateboarder", "skateboarder_black", "skateboarder_blue", "skateboarder_red", "skateboarder_green",
        "VS_original", "VS_blue", "VS_green", "VS_pink", "VS_yellow",
        "Igor_original", "Igor_prom", "Igor_sailor", "Igor_baseball", "Igor_clownBlue", "Igor_clownBrown",
        "Bolts_original", "Bolts_blue", "Bolts_red", "Bolts_mohawk", "Bolts_ninja" };

    static readonly string[] openTags = { "rightOpen", "leftOpen", "midOpen", "noneOpen", "rightOpen_drink", "leftOpen_drink" };
    static readonly string[] obstacleTags = { "triggerGeo", "tallTriggerGeo", "tableGeo", "triggerGeo", "jeffersonCollider" };

    /// <summary>The playable character the spawner made (tagged Player).</summary>
    public static GameObject Runner => GameObject.FindGameObjectWithTag("Player");

    public static GameObject RunCanvas, DiamondPanel, NeedMorePanel, PausedPanel;
    public static UI_pauseButton_script_02 PauseButton;
    public static Button KeepGoingButton;
    public static tutorial Tutorial;

    static partial void BuildRunLevel()
    {
        var hallMat = new Material { name = "hallway" };
        var cam = Obj("gameCamera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<Camera_Script>();
        cam.AddComponent<Animation>();
        cam.AddComponent<Camera_Slide_Anim>();

        var sp = Obj("spawner", cam).AddComponent<spawner_script>();
        sp.gameCam = cam;
        sp.hallwayOriginal = Hallway(hallMat);
        sp.hallwayCorner = Prefab("hallwayCorner");
        sp.obstacleSets = Enumerable.Range(0, 14).Select(i => Prefab("obstacleSet_" + i, openTags[i % 6],
            Collide(Obj("obstacle"), obstacleTags[i % 5]))).ToArray();
        sp.canisters = Pills("canisters", 5);
        sp.canistersArc = Pills("canistersArc", 5);
        sp.canistersField = Pills("canistersField", 12);
        sp.canistersPowerUp_01 = Pills("canistersPowerUp_01", 20);
        sp.paintingSets_four = Enumerable.Range(0, 8).Select(i => Prefab("paintings_four_" + i)).ToArray();
        sp.paintingSets_left = Enumerable.Range(0, 4).Select(i => Prefab("paintings_left_" + i)).ToArray();
        sp.paintingSets_right = Enumerable.Range(0, 4).Select(i => Prefab("paintings_right_" + i)).ToArray();
        sp.box = Prefab("box", null, Collide(Obj("powerUp"), "zipline", typeof(powerUp_Script)));
        sp.drinks = Enumerable.Range(0, 3).Select(i => Prefab("drink_" + i, null,
            Collide(Obj("creamSoda"), "creamSoda", typeof(creamSoda_Script)))).ToArray();
        var nurse = Collide(Obj("nurse"), "nurse", typeof(Animator), typeof(Nastasia_Control_Script));
        var doc = Prefab("doc", null, Collide(Obj("docCollider"), "docCollider"));
        doc.AddComponent<Animator>();
        doc.AddComponent<Doc_Control_Script>();
        sp.bosses = new[] { Host.Prefab(nurse), doc };
        var gorilla = Prefab("gorilla");
        gorilla.AddComponent<Animator>();
        gorilla.AddComponent<gorilla>();
        var textures = Enumerable.Range(0, 4).Select(i => (Texture)Tex("hallway_" + i)).ToArray();
        sp.characters = CharacterNames.Select(n => Character(n, hallMat, textures, gorilla)).ToArray();

        var music = Obj("gameMusic");
        var source = music.AddComponent<AudioSource>();
        source.volume = 0.55f;
        source.loop = true;
        source.Play();
        music.AddComponent<dontDestroyMusic>();
        Obj("canisterSound").AddComponent<AudioSource>();
        // The zipline rope: one for each zipline icon (this HUD's and the touch HUD's) to hide.
        Obj("ziplineGeo", tag: "ziplineGeo");
        Obj("ziplineGeo", tag: "ziplineGeo");
        new GameObject("EventSystem").AddComponent<EventSystem>();

        var canvas = RunCanvas = Obj("Canvas");
        var hud = Obj("runner", canvas);
        var timer = hud.AddComponent<gorillaTimer>();
        var tut = Tutorial = hud.AddComponent<tutorial>();
        var resume = Ui<Text>("resumeTimer_text", canvas).gameObject.AddComponent<resumeTimer>();

        // Pause: the button pauses, and pressed again resumes through the countdown.
        var pauseGo = Ui<Image>("pause_button", canvas).gameObject;
        var pause = PauseButton = pauseGo.AddComponent<UI_pauseButton_script_02>();
        PausedPanel = Obj("paused_panel", canvas, active: false);
        pauseGo.AddComponent<Button>().onClick.AddListener(() =>
        {
            pause.Pause();
            PausedPanel.SetActive(pause.isPaused);
            if (!pause.isPaused) resume.timeStartCheck();
        });
        var quit = Obj("menu_button", PausedPanel).AddComponent<UI_Paused_menuButton_script_02>();
        quit.gameOver = MainMenu;
        quit.gameObject.AddComponent<Button>().onClick.AddListener(quit.Quit);
        Obj("suspend").AddComponent<suspend>().pauseBtn = pauseGo;

        // The HUD counters, the boss warnings and the power-up timers.
        Ui<Text>("score_text", canvas).gameObject.AddComponent<UI_score_script_02>();
        Ui<Text>("doubleJump_text", canvas).gameObject.AddComponent<UI_doubleJumpScore_script_02>();
        var jump = Ui<RectTransform>("jumpIcon", canvas);
        jump.sizeDelta = new Vector2(64, 64);
        jump.gameObject.AddComponent<UI_jumpIcon_script_02>().jumpDisabledIcon = Obj("jumpDisabled", jump.gameObject, active: false);
        var slide = Ui<RectTransform>("slideIcon", canvas);
        slide.sizeDelta = new Vector2(64, 64);
        slide.gameObject.AddComponent<UI_slideIcon_script_02>().slideDisabledIcon = Obj("slideDisabled", slide.gameObject, active: false);
        timer.powerUpsBg = Obj("powerUps_bg", canvas, active: false);
        timer.timerCircle = Ui<Image>("timerCircle", timer.powerUpsBg).gameObject;
        timer.gorillaIcon = Obj("gorillaIcon", canvas, active: false);
        Ui<Text>("gorillaCount_text", canvas).gameObject.AddComponent<UI_gorillaCount_script>();
        var zipIcon = Ui<Image>("ziplineIcon", canvas);
        zipIcon.enabled = false;
        var zip = zipIcon.gameObject.AddComponent<UI_ziplineIcon_script_02>();
        zip.powerUpsBg = timer.powerUpsBg;
        zip.timerCircle = timer.timerCircle;

        // The continue panel: keep going for diamonds, or the need-more dialog; its timer runs
        // out into game over.
        DiamondPanel = Obj("diamond_panel", canvas);
        var keep = DiamondPanel.AddComponent<UI_keepGoing_script>();
        keep.resumeTimerObj = resume.gameObject;
        var countdown = Ui<Image>("diamondTimer", DiamondPanel).gameObject.AddComponent<UI_diamondTimer_script>();
        countdown.gameOver = MainMenu;
        BuildKeepGoingCounters(DiamondPanel);
        // Once a continue is paid for, the panel closes and its timer is reset for the next crash.
        KeepGoingButton = Button("keepGoing_button", DiamondPanel, () =>
        {
            keep.UseDiamond();
            if (Alfred_Control_Script.crashed) return;
            DiamondPanel.SetActive(false);
            countdown.resetTimer();
        });
        NeedMorePanel = keep.needMorePanel = Obj("needMore_panel", DiamondPanel, active: false);
        Ui<Text>("needMore_text", NeedMorePanel).gameObject.AddComponent<UI_needMoreText_script>();
        var yes = Obj("needMoreYes_button", NeedMorePanel).AddComponent<UI_needMoreYesButton_script>();
        yes.gameObject.AddComponent<Button>().onClick.AddListener(yes.checkPurchaseItem);
        var no = Obj("needMoreNo_button", NeedMorePanel).AddComponent<UI_needMoreNoButton_script>();
        no.gameOver = MainMenu;
        no.gameObject.AddComponent<Button>().onClick.AddListener(no.No);

        // The tutorial bubbles: each OK saves its key, closes it and starts the countdown.
        tut.pauseBtn = pauseGo;
        tut.howToPlay = Bubble("howToPlay", canvas, tut, tut.howToPlayComplete);
        tut.canistersBubble = Bubble("canisters_bubble", canvas, tut, tut.canistersComplete);
        tut.drinksBubble = Bubble("drinks_bubble", canvas, tut, tut.drinksComplete);
        tut.gorillaBubble = Bubble("gorilla_bubble", canvas, tut, tut.gorillaComplete);
        tut.nastasiaBubble = Bubble("nastasia_bubble", canvas, tut, tut.nastasiaComplete);
        tut.nastasiaGorillaBubble = Bubble("nastasiaGorilla_bubble", canvas, tut, tut.nastasiaGorillaComplete);
        tut.docBubble = Bubble("doc_bubble", canvas, tut, tut.docComplete);

        var steps = Obj("footSteps");
        steps.AddComponent<AudioSource>().clip = Clip("footSteps");
        var foot = steps.AddComponent<footSteps>();
        foot.nastasiaBubble = tut.nastasiaBubble;
        foot.nastasiaGorillaBubble = tut.nastasiaGorillaBubble;
        foot.docBubble = tut.docBubble;
        foot.dashSound = Clip("skateboard");
        foot.luluSound = Clip("luluSteps");
    }

    static GameObject Bubble(string name, GameObject canvas, tutorial tut, System.Action complete)
    {
        var bubble = Obj(name, canvas, active: false);
        Button("ok_button", bubble, () => { complete(); bubble.SetActive(false); tut.countdown(); });
        return bubble;
    }

    /// <summary>A prefab asset: a placeholder with its children, optionally tagged.</summary>
    static GameObject Prefab(string name, string tag = null, params GameObject[] children)
    {
        var go = Obj(name, tag: tag);
        foreach (var c in children) c.transform.SetParent(go.transform, false);
        return Host.Prefab(go);
    }

    /// <summary>Gives a placeholder a trigger collider, a tag and scripts.</summary>
    static GameObject Collide(GameObject go, string tag, params System.Type[] scripts)
    {
        go.tag = tag;
        go.AddComponent<BoxCollider>().isTrigger = true;
        foreach (var t in scripts) go.AddComponent(t);
        return go;
    }

    /// <summary>A hallway piece: its material, chandelier variants and coloured dust.</summary>
    static GameObject Hallway(Material mat)
    {
        var hall = Obj("hallway");
        hall.AddComponent<Renderer>().material = mat;
        hall.AddComponent<chandelier_script>().chand = Enumerable.Range(0, 3).Select(i => Obj("chandelier_" + i, hall)).ToArray();
        var dust = Obj("dust", hall);
        dust.AddComponent<ParticleSystem>();
        var colors = dust.AddComponent<particleColorRand_script>();
        colors.green = new Color32(0, 255, 0, 255);
        colors.grey = new Color32(128, 128, 128, 255);
        colors.black = new Color32(0, 0, 0, 255);
        colors.blue = new Color32(0, 0, 255, 255);
        colors.pink = new Color32(255, 105, 180, 255);
        return Host.Prefab(hall);
    }

    /// <summary>A group of pills, each a spinning trigger with its glow.</summary>
    static GameObject Pills(string name, int count)
    {
        var group = Obj(name);
        for (int i = 0; i < count; i++)
        {
            var pill = Collide(Obj("pill_" + i, group), "pill", typeof(Pill_Script));
            pill.AddComponent<Renderer>();
            pill.transform.localPosition = new Vector3(0, 1, i * 3);
            Obj("glow", pill);
        }
        return Host.Prefab(group);
    }

    /// <summary>A playable character: the Player with its controller, animator, sounds, collider
    /// child and the camera's mount.</summary>
    static GameObject Character(string name, Material hallMat, Texture[] textures, GameObject gorilla)
    {
        var c = Obj(name, tag: "Player");
        c.AddComponent<Animator>();
        c.AddComponent<AudioSource>();
        var al = c.AddComponent<Alfred_Control_Script>();
        foreach (var f in typeof(Alfred_Control_Script).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(al, Clip(f.Name));
        al.voClips = new[] { Clip("vo_0"), Clip("vo_1"), Clip("vo_2") };
        al.nurseFallVO = new[] { Clip("nurseFall_0"), Clip("nurseFall_1") };
        al.hallwayMat = hallMat;
        al.hallwayTextures = textures;
        al.gorilla = gorilla;
        c.AddComponent<RunnerStates>();
        Collide(Obj("alfredCollider", c), "alfredCollider");
        Obj("camPos", c).transform.localPosition = new Vector3(0, 3, -6);
        return Host.Prefab(c);
    }

    /// <summary>A trigger contact between the runner and an object, delivered to both as physics
    /// does; none while either collider is off or the object is hidden.</summary>
    public static void Contact(GameObject other)
    {
        var mine = Runner.transform.Find("alfredCollider").GetComponent<Collider>();
        var theirs = other.GetComponent<Collider>();
        if (!mine.enabled || theirs == null || !theirs.enabled || !other.activeInHierarchy) return;
        Runner.SendMessage("OnTriggerEnter", theirs);
        other.SendMessage("OnTriggerEnter", mine);
    }

    /// <summary>A swipe from the middle of the screen: Began, then Moved a tenth of the screen
    /// height along dir, then Ended, one frame each.</summary>
    public static void Swipe(Vector2 dir)
    {
        var from = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Finger(TouchPhase.Began, from, 1);
        Finger(TouchPhase.Moved, from + dir * (Screen.height * 0.1f), 1);
        Finger(TouchPhase.Ended, from + dir * (Screen.height * 0.1f), 1);
    }

    /// <summary>Quick taps in the middle of the screen; the n-th reports tapCount n.</summary>
    public static void Taps(int count)
    {
        var at = new Vector2(Screen.width / 2f, Screen.height / 2f);
        for (int n = 1; n <= count; n++)
        {
            Finger(TouchPhase.Began, at, n);
            Finger(TouchPhase.Ended, at, n);
        }
    }

    static void Finger(TouchPhase phase, Vector2 at, int taps)
    {
        Host.Touch(new Touch { phase = phase, position = at, tapCount = taps });
        Host.Step();
    }

    /// <summary>A click on a UI object, as the event system gives it.</summary>
    public static void Click(GameObject target) =>
        ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
}

/// <summary>
/// The host's part for the runner's missing animator controller: after the scripts' Update it
/// plays the state that the parameters they set call for (crash and catch hold; jump, double jump,
/// slide, side steps and the zipline play once, then the runner runs again). The gorilla form's
/// triggers are consumed as they play their states; its clips play once, then the gorilla runs on.
/// </summary>
public class RunnerStates : MonoBehaviour
{
    static readonly string[,] gorillaStates = {
        { "gorillaJumpCond", "gorillaJump" }, { "gorillaDoubleJumpCond", "gorillaDoubleJump" },
        { "gorillaLeftCond", "gorillaLeft" }, { "gorillaRightCond", "gorillaRight" },
        { "gorillaRunCond", "gorillaRun" }, { "gorillaOverCond", "Run" } };
    Animator anim;

    void Start() { anim = GetComponent<Animator>(); anim.Play("Run"); }

    void LateUpdate()
    {
        if (anim.IsInTransition(0)) return;
        var now = anim.GetCurrentAnimatorStateInfo(0);
        // The zipline ride lasts ten seconds, every other clip one.
        if (!now.IsName("Zipline")) anim.stateLength = 1;
        int g = Enumerable.Range(0, gorillaStates.GetLength(0)).FirstOrDefault(i => anim.GetBool(gorillaStates[i, 0]), -1);
        string run = Enumerable.Range(0, 5).Any(i => now.IsName(gorillaStates[i, 1])) ? "gorillaRun" : "Run";
        string to =
            anim.GetBool("CrashCond") ? "Crash" :
            anim.GetBool("CatchCond") ? "Catch" :
            anim.GetBool("docCatchCond") ? "DocCatch" :
            anim.GetInteger("ZiplineCond") == 1 ? "Zipline" :
            g >= 0 ? gorillaStates[g, 1] :
            now.IsName("Jump") && anim.GetBool("DoubleJumpCond") ? "DoubleJump" :
            anim.GetInteger("SlideCond") == 1 ? "Slide" :
            anim.GetInteger("JumpCond") == 1 && !now.IsName("DoubleJump") ? "Jump" :
            now.IsName("Run") && anim.GetBool("RightCond") ? "Right" :
            now.IsName("Run") && anim.GetBool("LeftCond") ? "Left" :
            now.normalizedTime >= 0.9f ? run : null;
        if (g >= 0 && to == gorillaStates[g, 1]) anim.ResetTrigger(gorillaStates[g, 0]);
        if (to == null || now.IsName(to)) return;
        if (to == "Zipline") anim.stateLength = 10;
        // A clip that has played out fades into running over what is left of it, within its length.
        anim.CrossFade(to, to == run ? Mathf.Clamp(1 - now.normalizedTime, 0, 0.1f) : to == "Zipline" ? 0 : 0.1f);
    }
}
