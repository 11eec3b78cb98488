// Jobs 6-13: the run, played from the loading scene as a player plays it, with swipes, taps,
// clicks and trigger contacts as the device and the physics engine would give them.
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    static readonly string[] tutorials = { "howToPlayTutorial", "canistersTutorial", "drinksTutorial", "gorillaTutorial",
        "nastasiaTutorial", "nastasiaGorillaTutorial", "docTutorial" };

    /// <summary>A first launch with the named tutorials already seen, through the opening countdown.</summary>
    static GameObject StartRun(params string[] seen)
    {
        // With no arguments every tutorial key is set to 1, so no bubble stops the run. With
        // arguments only those keys are set, and the first unset key picks the bubble that
        // appears. An empty array counts as no arguments.
        foreach (var key in seen.Length > 0 ? seen : tutorials) PlayerPrefs.SetInt(key, 1);
        Launch();
        // 3.1 seconds gets past the three-second countdown that follows launch. The tutorial test
        // shows the same span: "3" at 0.5 seconds, then time scale 1 after 2.6 more.
        Host.Run(3.1f);
        return Scenes.Runner;
    }

    /// <summary>Frames until the condition holds; false after the given seconds of play.</summary>
    static bool RunUntil(Func<bool> done, float seconds = 90)
    {
        // The budget is counted as one Host.Step per 1/60 second, so the default 90 seconds is
        // about 5400 frames. The condition is checked before each step, so one that already holds
        // costs no frame. A last check after the loop gives the final frame a chance.
        for (float t = 0; t < seconds; t += 1f / 60) { if (done()) return true; Host.Step(); }
        return done();
    }

    /// <summary>
    /// These helpers look up Scenes.Runner on every use, so they follow whichever runner the
    /// current scene spawned, including after a reload.
    /// </summary>
    static Animator Anim => Scenes.Runner.GetComponent<Animator>();
    static Alfred_Control_Script Al => Scenes.Runner.GetComponent<Alfred_Control_Script>();
    static spawner_script Spawner => UnityEngine.Object.FindObjectOfType<spawner_script>();
    /// <summary>
    /// Only the base layer (index 0) of the animator is checked, so states on other layers never
    /// match.
    /// </summary>
    static bool In(string state) => Anim.GetCurrentAnimatorStateInfo(0).IsName(state);
    /// <summary>
    /// This gives the first object found with the tag, or null when none is found.
    /// </summary>
    static GameObject Active(string tag) => GameObject.FindGameObjectsWithTag(tag).FirstOrDefault();
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// The click goes to the bubble's child named ok_button, not to the bubble itself.
    /// </summary>
    static void Ok(GameObject bubble) => Scenes.Click(bubble.transform.Find("ok_button").gameObject);

    /// <summary>Runs on until an object with the tag is less than the distance ahead of the runner.</summary>
    static GameObject Reach(string tag, float distance)
    {
        // The runner's transform is captured once. Its position and forward are still read on
        // every frame, so the distance test follows him through turns.
        var runner = Scenes.Runner.transform;
        GameObject found = null;
        // The offset is projected onto runner.forward, so "ahead" stays correct after a turn. d >=
        // 0 drops objects behind him. For example, with the runner at z 100 facing +z and an
        // obstacle at z 104.5, d is 4.5, which Reach(…, 6) accepts. The lambda assigns found, so
        // the match is available after RunUntil returns.
        Assert.True(RunUntil(() => (found = GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(o =>
            Vector3.Dot(o.transform.position - runner.position, runner.forward) is var d && d >= 0 && d < distance)) != null));
        return found;
    }

    /// <summary>Runs on until the runner meets an obstacle, then waits for the continue panel.</summary>
    static void Crash()
    {
        // The contact is made only once a triggerGeo is less than one unit ahead, so it lands
        // where the physics engine would report it. The continue panel must then appear within 3
        // seconds or the assertion fails.
        Scenes.Contact(Reach("triggerGeo", 1));
        Assert.True(RunUntil(() => Scenes.DiamondPanel.activeSelf, 3));
    }

    [Fact]
    public void LevelLaysHallwaysTurnsAndFillsThemFromThePools()
    {
        var runner = StartRun();
        // With no skin equipped and no trial character set, the spawned runner is the alfred
        // prefab.
        Assert.Equal("alfred(Clone)", runner.name);
        var sp = Spawner;
        // Single also asserts there is exactly one active hallway at z 50 at the start.
        var first = Host.Objects.Single(g => g.name == "hallway(Clone)" && g.activeSelf && g.transform.position.z == 50);
        var laid = new System.Collections.Generic.List<float>();
        bool boss = false, drink = false;
        Assert.True(RunUntil(() =>
        {
            // Positions are gathered every frame rather than at the end, because pieces behind the
            // runner are hidden and moved, so a final snapshot would miss them. Only pieces with
            // yaw 0, the first straight run, are counted.
            foreach (var h in Host.Objects.Where(g => g.name == "hallway(Clone)" && g.activeSelf && g.transform.eulerAngles.y == 0))
                if (!laid.Contains(h.transform.position.z)) laid.Add(h.transform.position.z);
            // The |= keeps a sighting from any frame, since bosses and drinks can be pooled away
            // again before the corner.
            boss |= sp.bossesPool.Any(b => b.activeSelf);
            drink |= Active("creamSoda") != null;
            // The loop stops at the junction, which the spawner marks by setting turnAxis to -1.
            return sp.turnAxis == -1;
        }));
        // The opening pieces at 50 and 170, then 2 to 5 more 120 apart before the corner.
        laid.Sort();
        Assert.Equal(new float[] { 50, 170 }, laid.Take(2));
        Assert.InRange(laid.Count - 2, 2, 5);
        // Each neighbouring pair must be exactly 120 apart. For example, [50, 170, 290, 410]
        // passes, and it has 2 pieces after the opening two.
        Assert.All(laid.Zip(laid.Skip(1)), p => Assert.Equal(120, p.Second - p.First));
        Assert.True(Host.Objects.Single(g => g.name == "hallwayCorner(Clone)").activeSelf);
        // The piece far behind was hidden for reuse.
        Assert.False(first.activeSelf && first.transform.position.z == 50);
        Assert.True(boss && drink);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("pill"));
        Assert.Contains(Host.Objects, g => g.name.StartsWith("obstacleSet_") && g.activeSelf);
        Assert.Contains(Host.Objects, g => g.name.StartsWith("paintings_four_") && g.activeSelf);
        foreach (var h in Host.Objects.Where(g => g.name == "hallway(Clone)" && g.activeInHierarchy))
        {
            // Every hallway in the hierarchy must have exactly one active chandelier child.
            Assert.Single(h.transform.Cast<Transform>(), c => c.name.StartsWith("chandelier_") && c.gameObject.activeSelf);
            var dust = h.GetComponentInChildren<ParticleSystem>().startColor;
            // The dust colour must not be left at pure white (1, 1, 1).
            Assert.False(dust.r == 1 && dust.g == 1 && dust.b == 1);
        }
        // Host.Errors collects logged errors, so any error raised during the run fails the test.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SwipesChangeLaneJumpDoubleJumpAndSlideAndTheRunnerTurnsAtTheJunction()
    {
        var runner = StartRun();
        Host.Run(10);
        // After 10 seconds of play the speed must sit in this narrow band.
        Assert.InRange(Alfred_Control_Script.speed, 19.45f, 19.55f);
        var cam = GameObject.Find("gameCamera").transform;
        // The camera is expected to sit exactly on the runner's camPos child.
        Assert.Equal(runner.transform.Find("camPos").position, cam.position);

        Scenes.Swipe(Vector3.right);
        Host.Run(0.5f);
        // One right swipe moves the runner from the centre lane to x 2 within half a second,
        // checked to three decimals.
        Assert.Equal(2, runner.transform.position.x, 3);
        var steps = GameObject.Find("footSteps").GetComponent<AudioSource>();
        // Footsteps are only expected to start within a second while running in a lane.
        Assert.True(RunUntil(() => steps.isPlaying, 1));
        Scenes.Swipe(Vector3.left);
        Host.Run(0.5f);
        // Two left swipes go right lane, then centre, then left lane at x -2. Each swipe gets half
        // a second to finish its move.
        Scenes.Swipe(Vector3.left);
        Host.Run(0.5f);
        Assert.Equal(-2, runner.transform.position.x, 3);

        Scenes.Swipe(Vector3.up);
        Host.Run(0.2f);
        Assert.True(In("Jump"));
        // Once in Jump, JumpCond reads 0.
        Assert.Equal(0, Anim.GetInteger("JumpCond"));
        Scenes.Swipe(Vector3.up);
        Host.Run(0.2f);
        Assert.True(In("DoubleJump"));
        // The double jump is allowed with no cream soda held, and the count stays at 0.
        Assert.Equal(0, Al.creamSodaCount);
        // The one-second wait lets the double jump land before the slide swipe.
        Host.Run(1);
        Scenes.Swipe(Vector3.down);
        Host.Run(0.2f);
        Assert.True(In("Slide"));
        Assert.True(cam.GetComponent<Animation>().IsPlaying("Camera_Slide"));
        // Sliding stops the footsteps that were playing.
        Assert.False(steps.isPlaying);

        // At the junction the runner turns a quarter and keeps his lane on the new axis.
        Assert.True(RunUntil(() => Spawner.turnAxis == -1));
        // turnRand is read before the turn, so the expected heading can be chosen from it.
        float turn = Spawner.turnRand;
        // The wait is for a yaw that is a non-zero multiple of 90, so a frame in the middle of the
        // turn is not taken as its end.
        Assert.True(RunUntil(() => runner.transform.eulerAngles.y != 0 && runner.transform.eulerAngles.y % 90 == 0, 20));
        Assert.Equal(turn == 90 ? 90 : 270, runner.transform.eulerAngles.y);
        // The runner was in the left lane at x -2. Facing +x after a 90 turn, his left is +z, so
        // he must be at hallwayZfixed + 2. After a 270 turn he must be at hallwayZfixed - 2.
        Assert.Equal(Spawner.hallwayZfixed + (turn == 90 ? 2 : -2), runner.transform.position.z, 3);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PillsCreamSodaAndZiplinePickedUp()
    {
        var runner = StartRun();
        // Opening pills are already in place once the countdown ends.
        var pill = Active("pill");
        Scenes.Contact(pill);
        // One step lets the score label update before it is read.
        Host.Step();
        Assert.Equal(1, Alfred_Control_Script.pillsCollected);
        Assert.Equal("1", Text("score_text"));
        Assert.False(pill.GetComponent<Renderer>().enabled);
        Assert.True(GameObject.Find("canisterSound").GetComponent<AudioSource>().isPlaying);
        Host.Run(3.1f);
        // After 3.1 seconds the collected pill's renderer is on again.
        Assert.True(pill.GetComponent<Renderer>().enabled);

        Assert.True(RunUntil(() => Active("creamSoda") != null));
        var soda = Active("creamSoda");
        Scenes.Contact(soda);
        Host.Step();
        // After picking up one cream soda, the double-jump label is asserted to read "2".
        Assert.Equal("2", Text("doubleJump_text"));
        // The soda's parent is hidden, not the soda object itself.
        Assert.False(soda.transform.parent.gameObject.activeSelf);

        // The zipline box stands in the corridors along x.
        Assert.True(RunUntil(() => Active("zipline") != null, 120));
        Scenes.Contact(Active("zipline"));
        Host.Run(0.2f);
        Assert.True(In("Zipline"));
        // The zipline sets the static speed to exactly 30.
        Assert.Equal(30, Alfred_Control_Script.speed);
        Assert.True(GameObject.Find("ziplineIcon").GetComponent<Image>().enabled);
        // The zipline ride must end back in Run within 11 seconds.
        Assert.True(RunUntil(() => In("Run"), 11));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DoubleTapSpendsAGorillaForFortyFiveSecondsAndATripleTapEndsIt()
    {
        StartRun();
        // Two gorillas are given, so the second double tap later in the test also has one to
        // spend.
        StoreInventory.GiveItem("gorilla", 2);
        Scenes.Taps(2);
        Assert.True(Alfred_Control_Script.gorillaOn);
        Assert.Equal(1, StoreInventory.GetItemBalance("gorilla"));
        var timer = GameObject.Find("runner").GetComponent<gorillaTimer>();
        Assert.True(timer.gorillaIcon.activeSelf && timer.powerUpsBg.activeSelf);
        Host.Run(44.5f);
        Assert.True(Alfred_Control_Script.gorillaOn);
        // After 44.5 of the 45 seconds, about 0.5/45 ≈ 0.011 of the circle is left, which this
        // range brackets.
        Assert.InRange(timer.timerCircle.GetComponent<Image>().fillAmount, 0.001f, 0.02f);
        Host.Run(1);
        Assert.False(Alfred_Control_Script.gorillaOn);
        Assert.False(timer.gorillaIcon.activeSelf);

        // This spends the last gorilla, leaving a balance of 0 while it runs.
        Scenes.Taps(2);
        Assert.Equal(0, StoreInventory.GetItemBalance("gorilla"));
        Scenes.Taps(3);
        // A triple tap right after the start leaves the gorilla on. After a second of play, the
        // next triple tap ends it.
        Assert.True(Alfred_Control_Script.gorillaOn);
        Host.Run(1);
        Scenes.Taps(3);
        Assert.False(Alfred_Control_Script.gorillaOn);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ZiplinesPauseTheGorillaForWhatIsLeftAndATripleTapEndsItForGood()
    {
        StartRun();
        StoreInventory.GiveItem("gorilla", 2);
        var fill = GameObject.Find("runner").GetComponent<gorillaTimer>().timerCircle.GetComponent<Image>();
        // The test waits for a zipline to be on screen before tapping, so the pause comes soon
        // after the gorilla starts.
        Assert.True(RunUntil(() => Active("zipline") != null, 120));
        Scenes.Taps(2);
        // used adds up the seconds the gorilla has actually run: -t0 + t1 covers the first 2
        // seconds.
        float used = -Time.time;
        Host.Run(2);
        used += Time.time;
        Scenes.Contact(Active("zipline"));
        Assert.False(Alfred_Control_Script.gorillaOn);
        Assert.True(RunUntil(() => Alfred_Control_Script.gorillaOn, 10));
        // Subtracting the resume time and then adding the time of the next contact adds the
        // resumed span. For example, 2 + 15 gives used = 17.
        used -= Time.time;
        // A second zipline while resumed leaves what was left of the 45 seconds.
        Assert.True(RunUntil(() => Active("zipline") != null, 60));
        used += Time.time;
        Scenes.Contact(Active("zipline"));
        Assert.True(RunUntil(() => Alfred_Control_Script.gorillaOn, 10));
        Host.Step();
        // One step lets the fill redraw. The fill then stands for what is left: with used = 17,
        // fill × 45 ≈ 28, within 0.2.
        Assert.Equal(45 - used, fill.fillAmount * 45, 0.2f);

        Host.Run(1);
        // This triple tap ends the gorilla for good: the second gorilla then runs for a full 45
        // seconds, not for any leftover time.
        Scenes.Taps(3);
        Assert.False(Alfred_Control_Script.gorillaOn);
        Scenes.Taps(2);
        Assert.Equal(0, StoreInventory.GetItemBalance("gorilla"));
        Host.Run(44.5f);
        Assert.True(Alfred_Control_Script.gorillaOn);
        Host.Run(1);
        Assert.False(Alfred_Control_Script.gorillaOn);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheGorillaJumpsAndDoubleJumpsSpendingTheCreamSodaThenRunsOn()
    {
        StartRun();
        StoreInventory.GiveItem("gorilla", 1);
        Scenes.Taps(2);
        Host.Run(0.2f);
        Assert.True(In("gorillaRun"));
        Scenes.Swipe(Vector3.up);
        Host.Run(0.2f);
        Assert.True(In("gorillaJump"));
        Scenes.Swipe(Vector3.up);
        Host.Run(0.2f);
        Assert.True(In("gorillaDoubleJump"));
        // The gorilla's double jump leaves the cream soda count at 0.
        Assert.Equal(0, Al.creamSodaCount);
        Host.Run(1);
        Assert.True(In("gorillaRun"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheNurseShowsHerBubbleWarnsAndCatchesTheRunner()
    {
        // Marking the first four tutorials as seen makes the nurse bubble the first one unseen.
        var runner = StartRun(tutorials.Take(4).ToArray());
        // bossesPool[0] is taken to be the nurse.
        var nurse = Spawner.bossesPool[0];
        Assert.True(RunUntil(() => Scenes.Tutorial.nastasiaBubble.activeSelf));
        // The bubble stops time until OK is pressed.
        Assert.Equal(0, Time.timeScale);
        Assert.True(nurse.activeSelf);
        Assert.InRange(nurse.transform.position.z - runner.transform.position.z, 0, 70);
        Ok(Scenes.Tutorial.nastasiaBubble);
        Assert.True(PlayerPrefs.HasKey("nastasiaTutorial"));
        // Time returns to 1 only after the countdown, hence the 4-second budget.
        Assert.True(RunUntil(() => Time.timeScale == 1, 4));

        var warning = GameObject.Find("jumpIcon");
        Assert.True(RunUntil(() => nurse.transform.position.z - runner.transform.position.z < 50, 5));
        // One step after the nurse is within 50 lets the warning icon update.
        Host.Step();
        Assert.True(warning.transform.Find("jumpDisabled").gameObject.activeSelf);
        // The warning shows the jumpDisabled child and is set to 48 by 48.
        Assert.Equal(new Vector2(48, 48), warning.GetComponent<RectTransform>().sizeDelta);
        Assert.True(RunUntil(() => nurse.transform.position.z - runner.transform.position.z < 1, 5));
        Scenes.Contact(nurse);
        Host.Run(1);
        Assert.True(Anim.GetBool("CatchCond") && In("Catch"));
        // After the catch, the nurse stands 1.021 ahead of the runner, checked to three decimals.
        Assert.Equal(runner.transform.position.z + 1.021f, nurse.transform.position.z, 3);
        Assert.True(nurse.GetComponent<Animator>().GetBool("CatchCond"));
        Assert.True(RunUntil(() => Scenes.DiamondPanel.activeSelf, 5));
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheDocShowsHisBubbleAndCatchesTheRunnerUnlessHeDoubleJumps()
    {
        // Six tutorials are seen, so the doc bubble is the one still unseen. It comes later in the
        // run, hence the 150-second budget.
        var runner = StartRun(tutorials.Take(6).ToArray());
        var doc = Spawner.bossesPool[1];
        Assert.True(RunUntil(() => Scenes.Tutorial.docBubble.activeSelf, 150));
        Assert.True(doc.activeSelf);
        Ok(Scenes.Tutorial.docBubble);
        Assert.True(PlayerPrefs.HasKey("docTutorial"));
        Assert.True(RunUntil(() => GameObject.Find("slideIcon").transform.Find("slideDisabled") is var w && w.gameObject.activeSelf, 8));
        Assert.True(RunUntil(() => Vector3.Distance(doc.transform.position, runner.transform.position) < 1, 8));
        // The contact goes to the docCollider child, not to the doc's root object.
        Scenes.Contact(doc.transform.Find("docCollider").gameObject);
        Host.Run(1);
        Assert.True(Anim.GetBool("docCatchCond"));
        Assert.True(doc.GetComponent<Animator>().GetBool("CatchCond"));
        // After the catch, the doc stands 1.1029 from the runner, checked to three decimals.
        Assert.Equal(1.1029f, Vector3.Distance(doc.transform.position, runner.transform.position), 3);
        Assert.True(RunUntil(() => Scenes.DiamondPanel.activeSelf, 6));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void CrashShowsTheContinuePanelDiamondsContinueAndTheTimerEndsTheRun()
    {
        var runner = StartRun();
        // A pill is taken first, so Canisters and Score are saved as 1 at game over.
        Scenes.Contact(Active("pill"));
        Crash();
        Assert.Equal(0, Time.timeScale);
        Assert.True(In("Crash"));
        // The crash position is recorded to check later that the runner moves on after continuing.
        float z = runner.transform.position.z;

        // The first continue costs one diamond, so exactly one is given and the balance drops to
        // 0.
        StoreInventory.GiveItem("diamond_currency_ID", 1);
        Scenes.Click(Scenes.KeepGoingButton.gameObject);
        Assert.Equal(0, StoreInventory.GetItemBalance("diamond_currency_ID"));
        Assert.False(Scenes.DiamondPanel.activeSelf);
        var shown = new System.Collections.Generic.List<string>();
        Assert.True(RunUntil(() => { shown.Add(Text("resumeTimer_text")); return Time.timeScale == 1; }, 4));
        // Blank frames are dropped and repeated frames are collapsed, leaving the countdown labels
        // in order.
        Assert.Equal(new[] { "3", "2", "1", "GO" }, shown.Where(t => t.Trim() != "").Distinct());
        Host.Run(1);
        // One second after the countdown, the runner must be more than 10 units past the crash
        // point.
        Assert.True(runner.transform.position.z > z + 10);

        // The second continue costs 2; with none the need-more dialog opens and the timer runs out.
        Crash();
        Scenes.Click(Scenes.KeepGoingButton.gameObject);
        Assert.True(Scenes.NeedMorePanel.activeSelf);
        // One step lets the need-more text be filled in before it is read.
        Host.Step();
        Assert.StartsWith("You need 2 more Diamonds", Text("needMore_text"));
        Host.Run(2.8f);
        Assert.Equal(Scenes.GamePlay, Application.loadedLevelName);
        // The scene is still gameplay at 2.8 seconds and the menu by 3.1, so the timer ends
        // between them.
        Assert.True(RunUntil(() => Application.loadedLevelName == Scenes.MainMenu, 0.3f));
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("Canisters"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("gameOver")));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PauseStopsTimeAndResumesThroughTheCountdownAppPauseClicksItAndQuitSavesTheRun()
    {
        var runner = StartRun();
        var audio = runner.GetComponent<AudioSource>();
        // Audio is started so the pause has something to stop and the resume has something to
        // restart.
        audio.Play();
        var pauseButton = Scenes.PauseButton.gameObject;
        Scenes.Click(pauseButton);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Scenes.PauseButton.isPaused && Scenes.PausedPanel.activeSelf);
        Assert.False(audio.isPlaying);
        Scenes.Click(pauseButton);
        Assert.False(Scenes.PausedPanel.activeSelf);
        // The resume countdown keeps time stopped at 2.9 seconds, and time runs again by 3.1.
        Host.Run(2.9f);
        Assert.Equal(0, Time.timeScale);
        Host.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
        Assert.True(audio.isPlaying);

        // Pausing the app must act like a click on the pause button.
        Host.ApplicationPause(true);
        Assert.True(Scenes.PauseButton.isPaused);
        Assert.Equal(0, Time.timeScale);
        // A pill taken while paused still counts, and it appears as Canisters 1 in the saved run.
        Scenes.Contact(Active("pill"));
        Scenes.Click(GameObject.Find("menu_button"));
        Host.Step();
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
        // Leaving for the menu restores the time scale to 1.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("Canisters"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("gameOver")));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TutorialShowsTheFirstUnseenBubbleUntilOkThenTheNextRunTheNext()
    {
        // No tutorial keys are set, so the first bubble, how-to-play, is shown.
        Launch();
        var tut = Scenes.Tutorial;
        Assert.True(tut.howToPlay.activeSelf);
        Assert.False(tut.canistersBubble.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Scenes.PauseButton.GetComponent<Image>().enabled);
        // Five seconds pass with time still stopped: the bubble waits for OK, with no timeout.
        Host.Run(5);
        Assert.Equal(0, Time.timeScale);
        Ok(tut.howToPlay);
        Assert.True(PlayerPrefs.HasKey("howToPlayTutorial"));
        Assert.False(tut.howToPlay.activeSelf);
        Assert.True(Scenes.PauseButton.GetComponent<Image>().enabled);
        Host.Run(0.5f);
        Assert.Equal("3", Text("resumeTimer_text"));
        Host.Run(2.6f);
        Assert.Equal(1, Time.timeScale);

        // Reloading the gameplay scene stands for the next run, which shows the next unseen
        // bubble.
        Host.LoadScene(2);
        Host.Step();
        Assert.True(Scenes.Tutorial.canistersBubble.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ContinuePriceDoublesToEightThenRisesByFour()
    {
        StartRun();
        StoreInventory.GiveItem("diamond_currency_ID", 100);
        var spent = new System.Collections.Generic.List<int>();
        for (int i = 0; i < 5; i++)
        {
            Crash();
            int before = StoreInventory.GetItemBalance("diamond_currency_ID");
            Scenes.Click(Scenes.KeepGoingButton.gameObject);
            spent.Add(before - StoreInventory.GetItemBalance("diamond_currency_ID"));
            // 4.5 seconds covers the three-second countdown plus some running before the next
            // crash.
            Host.Run(4.5f);
        }
        // The price doubles 1, 2, 4, 8, then rises by 4 to 12, spending 27 of the 100 diamonds.
        Assert.Equal(new[] { 1, 2, 4, 8, 12 }, spent);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void NeedMoreYesAsksTheStoreAndStopsTheTimerNoEndsTheRun()
    {
        StartRun();
        Crash();
        Scenes.Click(Scenes.KeepGoingButton.gameObject);
        Host.Step();
        Assert.Equal("You need 1 more Diamond to get this item.\nPurchase 30 for $4.99?", Text("needMore_text"));
        Scenes.Click(GameObject.Find("needMoreYes_button"));
        // Yes sends a single purchase request. The balance stays at 0 because no purchase is
        // delivered.
        Assert.Equal(new[] { "diamond_cloud" }, MarketBilling.Requests);
        Assert.Equal(0, StoreInventory.GetItemBalance("diamond_currency_ID"));
        // After five seconds the run has not ended: the timer that ended it at about 3 seconds in
        // the crash test is stopped.
        Host.Run(5);
        Assert.Equal(Scenes.GamePlay, Application.loadedLevelName);
        Scenes.Click(GameObject.Find("needMoreNo_button"));
        Host.Step();
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("gameOver"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void JumpsClearLowObstaclesOnlyDoubleJumpsClearTallOnes()
    {
        StartRun();
        // The low obstacle is captured while it is still 6 ahead, so the swipe comes before
        // contact.
        var low = Reach("triggerGeo", 6);
        Scenes.Swipe(Vector3.up);
        Reach("triggerGeo", 1);
        Scenes.Contact(low);
        Host.Step();
        Assert.False(Anim.GetBool("CrashCond"));
        // A cleared low obstacle causes no crash but plays the trip sound as a one-shot.
        Assert.Contains(Al.tripSound, Host.OneShots(Al.GetComponent<AudioSource>()));
        Assert.True(RunUntil(() => In("Run")));
        var tall = Reach("tallTriggerGeo", 6);
        Scenes.Swipe(Vector3.up);
        Reach("tallTriggerGeo", 1);
        // A single jump does not clear a tall obstacle, so the crash condition is set.
        Scenes.Contact(tall);
        Host.Step();
        Assert.True(Anim.GetBool("CrashCond"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheTrialCharacterRunsOnceElseTheEquippedSkin()
    {
        PlayerPrefs.SetInt("allowRandomLockedChar", 1);
        // With the trial allowed and "dash" named, the run spawns the skateboarder.
        PlayerPrefs.SetString("randomLockedChar", "dash");
        Assert.Equal("skateboarder(Clone)", StartRun().name);
        Assert.Equal(1, PlayerPrefs.GetInt("randomCharOver"));
        // The trial is used up: randomCharOver is set and allowRandomLockedChar is cleared, so the
        // next run falls back to the equipped skin.
        Assert.Equal(0, PlayerPrefs.GetInt("allowRandomLockedChar"));

        StoreInventory.GiveItem("luluPink", 1);
        StoreInventory.EquipVirtualGood("luluPink");
        Host.LoadScene(2);
        Host.Step();
        Assert.Equal("Lulu_pink(Clone)", Scenes.Runner.name);
        // Exactly one object tagged Player exists, so the reload did not leave a second runner.
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.Empty(Host.Errors);
    }
}
