// Jobs 4, 5, the touch pause screen of 12 and the layout scripts of 14: GUITexture screens driven
// by touches given as a finger would, one frame per phase.
using UnityEngine;
using Xunit;

/// <summary>
/// Touches go through Host one per frame and aim at a GUITexture's centre in pixels, so each screen
/// reacts as it would to a finger; OpenMenu and StartRun set the prefs that decide where a launch
/// lands.
/// </summary>
public class TouchTests : GameTest
{
    /// <summary>
    /// A GUITexture's transform position is in viewport units from 0 to 1, so scaling by the screen
    /// size gives pixels: x 0.5 on a 1080-wide screen gives 540.
    /// </summary>
    static Vector2 Centre(GameObject go)
    {
        var p = go.transform.position;
        return new Vector2(p.x * Screen.width, p.y * Screen.height);
    }

    static void Finger(TouchPhase phase, Vector2 at)
    {
        Host.Touch(new Touch { phase = phase, position = at, tapCount = 1 });
        Host.Step();
    }

    static void Tap(string name)
    {
        // Began and Ended fall on separate frames at the same point, so the button sees a press
        // and then a release over itself.
        var at = Centre(GameObject.Find(name));
        Finger(TouchPhase.Began, at);
        Finger(TouchPhase.Ended, at);
    }

    static Texture Shown(GameObject go) => go.GetComponent<GUITexture>().texture;

    static void OpenMenu()
    {
        // gameOver set to 1 makes the launch open the main menu rather than a run.
        PlayerPrefs.SetInt("gameOver", 1);
        Launch();
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
    }

    [Fact]
    public void TouchMenuPlaysTheIntroThenTheRunAndOpensItsPanels()
    {
        OpenMenu();
        Tap("UI_menu_playButton");
        Assert.True(Scenes.IntroScreen.activeSelf);
        // The run must load between 5.9 and 6.1 seconds after the tap; until then the intro plays
        // in the menu scene.
        Host.Run(5.9f);
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal(Scenes.GamePlay, Application.loadedLevelName);

        // Each panel is checked from a fresh menu so the panel opened by the previous tap is not
        // still showing.
        OpenMenu();
        Tap("UI_menu_howtoplayButton");
        Assert.False(Scenes.TouchMenu.activeSelf);
        Assert.True(Scenes.HowToPlay.activeSelf);
        OpenMenu();
        Tap("UI_menu_settingsButton");
        Assert.False(Scenes.TouchMenu.activeSelf);
        Assert.True(Scenes.Settings.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ATouchElsewhereDoesNothingAndThePressedTextureLastsWhileHeld()
    {
        OpenMenu();
        var play = Scenes.TouchPlay.gameObject;
        var normal = Shown(play);
        // The point 20,20 in pixels lies away from the buttons; seven seconds is longer than the
        // intro takes, so a stray start would have shown by then.
        Finger(TouchPhase.Began, new Vector2(20, 20));
        Finger(TouchPhase.Ended, new Vector2(20, 20));
        Host.Run(7f);
        Assert.Same(normal, Shown(play));
        Assert.False(Scenes.IntroScreen.activeSelf);
        Assert.True(Scenes.TouchMenu.activeSelf);
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);

        Finger(TouchPhase.Began, Centre(play));
        // While the finger stays down the button shows its altTexture.
        Host.Run(0.5f);
        Assert.Same(Scenes.TouchPlay.altTexture, Shown(play));
        // Dragged off before release: back to its default texture, and no intro.
        Finger(TouchPhase.Ended, new Vector2(20, 20));
        Assert.Same(normal, Shown(play));
        Assert.False(Scenes.IntroScreen.activeSelf);
    }

    [Fact]
    public void SoundButtonsSetTheVolumeAndTheCheckShowsOffWhenMuted()
    {
        OpenMenu();
        Tap("UI_menu_settingsButton");
        // The on button mutes: it writes 0 to both the Volume pref and the listener, and the off
        // button writes 1 to both.
        Scenes.Click(Scenes.SoundOnButton);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(0f, AudioListener.volume);
        Scenes.Click(Scenes.SoundOffButton);
        Assert.Equal(1f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(1f, AudioListener.volume);

        // Muted before the menu opens: the settings panel shows the off button.
        AudioListener.volume = 0;
        // The settings panel picks which of the two buttons to show from the listener volume at
        // the time it opens.
        OpenMenu();
        Tap("UI_menu_settingsButton");
        Assert.False(Scenes.SoundOnButton.activeSelf);
        Assert.True(Scenes.SoundOffButton.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LayoutScriptsSizeTheirElementsToTheScreen()
    {
        OpenMenu();
        // At 1080x1920 the aspect is 0.5625: background width 0.79 / 0.5625 ≈ 1.4044 with height
        // fixed at 1.012, while the doc background's height is multiplied, 1.8 × 0.5625 = 1.0125.
        Assert.Equal(0.79f / 0.5625f, GameObject.Find("UI_mainBackground").transform.localScale.x, 4);
        Assert.Equal(1.012f, GameObject.Find("UI_mainBackground").transform.localScale.y, 4);
        Assert.Equal(1.8f * 0.5625f, GameObject.Find("UI_lite_nurse_docBackground").transform.localScale.y, 4);
        // The play button's width follows the same rule, 0.166 / 0.5625 ≈ 0.2951.
        Assert.Equal(0.166f / 0.5625f, Scenes.TouchPlay.transform.localScale.x, 4);
        Tap("UI_menu_howtoplayButton");
        // The extra step gives the how-to-play panel's layout script a frame to run after the
        // panel is activated.
        Host.Step();
        Assert.Equal(1.8f * 0.5625f, GameObject.Find("UI_howtoplayMenu").transform.localScale.y, 4);

        // A landscape 16:9 screen.
        Host.SetScreen(1920, 1080);
        // At 16:9 the same rules give 0.79 / 1.7778 ≈ 0.4444 for the background width and 1.8 × 16
        // / 9 = 3.2 for the doc background height.
        OpenMenu();
        Assert.Equal(0.79f / (16f / 9), GameObject.Find("UI_mainBackground").transform.localScale.x, 4);
        Assert.Equal(1.8f * 16 / 9, GameObject.Find("UI_lite_nurse_docBackground").transform.localScale.y, 4);
    }

    [Fact]
    public void TouchPauseScreenPausesResumesSwapsPanelsAndQuitsToTheMenu()
    {
        Launch();
        // Half a second of run passes before the pause button is tapped.
        Host.Run(0.5f);
        Tap("UI_pauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Scenes.PausedGrp.activeSelf);
        Assert.False(Scenes.InGameGrp.activeSelf);
        // While paused, the pause button's GUITexture is disabled, not just covered by the pause
        // group.
        Assert.False(Scenes.TouchPause.GetComponent<GUITexture>().enabled);
        Tap("UI_Paused_resumeButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Scenes.PausedGrp.activeSelf);
        Assert.True(Scenes.InGameGrp.activeSelf);

        Tap("UI_pauseButton");
        Tap("UI_Paused_settingsButton");
        Assert.False(Scenes.PausedGrp.activeSelf);
        Assert.True(Scenes.PausedSettings.activeSelf);
        Tap("UI_Paused_backButton");
        Assert.True(Scenes.PausedGrp.activeSelf);
        Assert.False(Scenes.PausedSettings.activeSelf);
        Tap("UI_Paused_menuButton");
        // Time.timeScale is global and carries across scene loads, so quitting must put it back to
        // 1 or the menu would stay frozen.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SoundIconPausesTheListenerWithBothTexturesAndMatchesAPauseLeftFromBefore()
    {
        Launch();
        Tap("UI_pauseButton");
        Tap("UI_Paused_settingsButton");
        var icon = Scenes.SoundIcon;
        var normal = Shown(icon);
        Tap("UI_Paused_soundIcon");
        // The icon toggles AudioListener.pause and swaps both its own texture and the background's
        // between their default and alt textures.
        Assert.True(AudioListener.pause);
        Assert.Same(icon.GetComponent<UI_Paused_soundIcon_script>().altTexture, Shown(icon));
        Assert.Same(Scenes.SoundBG.GetComponent<UI_Paused_soundBG_script>().altTexture, Shown(Scenes.SoundBG));
        Tap("UI_Paused_soundIcon");
        Assert.False(AudioListener.pause);
        Assert.Same(normal, Shown(icon));
        Assert.Same(Scenes.SoundBG.GetComponent<UI_Paused_soundBG_script>().defaultTexture, Shown(Scenes.SoundBG));

        // Muted in an earlier run: the next run's icon opens muted, and one tap turns sound on.
        Tap("UI_pauseButton");
        Tap("UI_Paused_soundIcon");
        Assert.True(AudioListener.pause);
        // AudioListener.pause is a static setting, so it is still true after this Launch, and the
        // icon must open on its alt textures to match it.
        Launch();
        Tap("UI_pauseButton");
        Tap("UI_Paused_settingsButton");
        // The extra step lets the opened settings panel read the listener state before its
        // textures are checked.
        Host.Step();
        Assert.Same(Scenes.SoundIcon.GetComponent<UI_Paused_soundIcon_script>().altTexture, Shown(Scenes.SoundIcon));
        Assert.Same(Scenes.SoundBG.GetComponent<UI_Paused_soundBG_script>().altTexture, Shown(Scenes.SoundBG));
        Tap("UI_Paused_soundIcon");
        Assert.False(AudioListener.pause);
        Assert.Empty(Host.Errors);
    }

    static readonly string[] tutorials = { "howToPlayTutorial", "canistersTutorial", "drinksTutorial", "gorillaTutorial",
        "nastasiaTutorial", "nastasiaGorillaTutorial", "docTutorial" };

    /// <summary>
    /// Stores each listed key as 1, launches, and returns Scenes.Runner after 3.1 seconds of play.
    /// </summary>
    static GameObject StartRun()
    {
        foreach (var key in tutorials) PlayerPrefs.SetInt(key, 1);
        Launch();
        Host.Run(3.1f);
        return Scenes.Runner;
    }

    /// <summary>
    /// Checks the condition before each step and once more after the last, counting each step as
    /// 1/60 of a second whatever its real length; the default 90 seconds is at most 5400 steps, and
    /// false means the condition never held.
    /// </summary>
    static bool RunUntil(System.Func<bool> done, float seconds = 90)
    {
        for (float t = 0; t < seconds; t += 1f / 60) { if (done()) return true; Host.Step(); }
        return done();
    }

    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so this gives the first active one or
    /// null.
    /// </summary>
    static GameObject Active(string tag) => System.Linq.Enumerable.FirstOrDefault(GameObject.FindGameObjectsWithTag(tag));
    /// <summary>
    /// Throws a NullReferenceException when no active object has that name, since GameObject.Find
    /// then returns null.
    /// </summary>
    static Transform Find(string name) => GameObject.Find(name).transform;

    [Fact]
    public void GuiTextHudCountsPillsAndDoubleJumpsAndItsIconsSitByTheScreen()
    {
        StartRun();
        Assert.Equal("0", Find("UI_score").GetComponent<GUIText>().text);
        Assert.Equal("1", Find("UI_doubleJumpScore").GetComponent<GUIText>().text);
        // One pill must add one to the score, and one cream soda one to the double-jump count,
        // which starts at 1.
        Scenes.Contact(Active("pill"));
        Assert.True(RunUntil(() => Active("creamSoda") != null));
        Scenes.Contact(Active("creamSoda"));
        Host.Step();
        Assert.Equal("1", Find("UI_score").GetComponent<GUIText>().text);
        Assert.Equal("2", Find("UI_doubleJumpScore").GetComponent<GUIText>().text);

        // 1080x1920: width/height 0.5625; widths divide by it, right margins too.
        const float r = 0.5625f;
        // Right-anchored items sit at 1 minus their margin over the aspect: 1 − 0.011 / 0.5625 ≈
        // 0.9804 for the score; the canister icon's height 0.08 is not divided.
        Assert.Equal(1 - 0.011f / r, Find("UI_score").position.x, 4);
        Assert.Equal(0.22f / r, Find("UI_score").localScale.x, 4);
        Assert.Equal(1 - 0.183f / r, Find("UI_canisterIcon").position.x, 4);
        Assert.Equal(new Vector3(0.019f / r, 0.08f, 1), Find("UI_canisterIcon").localScale);
        Assert.Equal(1 - 0.102f / r, Find("UI_pointsIcon").position.x, 4);
        Assert.Equal(0.218f / r, Find("UI_pointsIcon").localScale.x, 4);
        Assert.Equal(1 - 0.07f / r, Find("UI_doubleJumpIcon").position.x, 4);
        Assert.Equal(0.165f / r, Find("UI_doubleJumpIcon").localScale.x, 4);
        // The pause button is anchored at the left, so its x is the margin alone: 0.035 / 0.5625 ≈
        // 0.0622.
        Assert.Equal(0.035f / r, Find("UI_pauseButton").position.x, 4);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ZiplineIconStepsItsTexturesThroughTheRide()
    {
        StartRun();
        var icon = GameObject.Find("UI_ziplineIcon").GetComponent<GUITexture>();
        // The zipline icon stays disabled until the runner touches a zipline.
        Assert.False(icon.enabled);
        Assert.True(RunUntil(() => Active("zipline") != null, 120));
        Scenes.Contact(Active("zipline"));
        Host.Run(0.2f);
        Assert.True(icon.enabled);
        Assert.Equal("zipline01", icon.texture.name);
        // Ten seconds of ride, a seventeenth each.
        Host.Run(10f / 17 * 8);
        Assert.Equal("zipline09", icon.texture.name);
        var anim = Scenes.Runner.GetComponent<Animator>();
        // Held by a controller whose exit waits, the state runs on past its end on the last texture.
        var states = Scenes.Runner.GetComponent<RunnerStates>();
        // With RunnerStates disabled, the Zipline state is expected to run past normalizedTime 1,
        // and the icon must stay on zipline17 rather than wrap back to zipline01.
        states.enabled = false;
        Assert.True(RunUntil(() => anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.95f, 5));
        Host.Step();
        Assert.Equal("zipline17", icon.texture.name);
        Assert.True(RunUntil(() => anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.1f, 2));
        Assert.Equal("zipline17", icon.texture.name);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Zipline"));
        // Once RunnerStates is enabled again the runner returns to Run, and the icon must hide and
        // reset to zipline01 for the next ride.
        states.enabled = true;
        Assert.True(RunUntil(() => anim.GetCurrentAnimatorStateInfo(0).IsName("Run"), 2));
        Host.Step();
        Assert.False(icon.enabled);
        Assert.Equal("zipline01", icon.texture.name);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void JumpAndSlideIconsGrowWhileTheirBossIsWithinFiftyAhead()
    {
        var runner = StartRun();
        // Going by the asserts below, pool[0] is the boss that warns on the jump icon and pool[1]
        // the one that warns on the slide icon.
        var pool = Object.FindObjectOfType<spawner_script>().bossesPool;
        var jump = GameObject.Find("UI_jumpIcon");
        var slide = GameObject.Find("UI_slideIcon");
        // Normal icon width is 0.05 / 0.5625 ≈ 0.0889; a warning scales it by 1.4 to about 0.1244,
        // and the height from 0.05 to 0.07.
        float small = 0.05f / 0.5625f;
        System.Func<GameObject, float> gap = b => Vector3.Distance(b.transform.position, runner.transform.position);
        // Within 70 but not yet under 49, the jump icon must still be normal.
        Assert.True(RunUntil(() => pool[0].activeSelf && gap(pool[0]) < 70));
        Assert.Equal("jumpIcon", Shown(jump).name);
        Assert.Equal(small, jump.transform.localScale.x, 4);
        Assert.True(RunUntil(() => gap(pool[0]) < 49, 5));
        Host.Step();
        Assert.Equal("jumpIcon_warn", Shown(jump).name);
        Assert.Equal(small * 1.4f, jump.transform.localScale.x, 4);
        Assert.Equal(0.05f * 1.4f, jump.transform.localScale.y, 4);
        // The warning is per boss: the slide icon stays normal while only the first boss is close.
        Assert.Equal("slideIcon", Shown(slide).name);
        // Once she is behind the runner the icon is back to normal.
        Assert.True(RunUntil(() => Vector3.Dot(pool[0].transform.position - runner.transform.position, runner.transform.forward) < -1, 5));
        Host.Step();
        Assert.Equal("jumpIcon", Shown(jump).name);
        Assert.Equal(small, jump.transform.localScale.x, 4);

        // The second boss may come much later, so the wait allows 200 seconds.
        Assert.True(RunUntil(() => pool[1].activeSelf && gap(pool[1]) < 49, 200));
        Host.Step();
        Assert.Equal("slideIcon_warn", Shown(slide).name);
        Assert.Equal(small * 1.4f, slide.transform.localScale.x, 4);
        // The warned slide icon moves to z 2; z sets the drawing order of GUITextures, so it draws
        // above those with a lower z.
        Assert.Equal(2, slide.transform.position.z);
        Assert.Empty(Host.Errors);
    }
}
