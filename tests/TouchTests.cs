// Jobs 4, 5, the touch pause screen of 12 and the layout scripts of 14: GUITexture screens driven
// by touches given as a finger would, one frame per phase.
using UnityEngine;
using Xunit;

public class TouchTests : GameTest
{
    static Vector2 Centre(GameObject go)
    {
        var r = go.GetComponent<GUITexture>().GetScreenRect();
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    static void Finger(TouchPhase phase, Vector2 at)
    {
        Host.Touch(new Touch { phase = phase, position = at, tapCount = 1 });
        Host.Step();
    }

    static void Tap(GameObject go) { Finger(TouchPhase.Began, Centre(go)); Finger(TouchPhase.Ended, Centre(go)); }

    static Texture Shown(GameObject go) => go.GetComponent<GUITexture>().texture;

    static void OpenMenu()
    {
        PlayerPrefs.SetInt("gameOver", 1);
        Launch();
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
    }

    [Fact]
    public void TouchMenuPlaysTheIntroThenTheRunAndOpensItsPanels()
    {
        OpenMenu();
        var play = Scenes.TouchPlay;
        Tap(play.gameObject);
        Assert.True(Scenes.IntroScreen.activeSelf);
        Host.Run(5.9f);
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal(Scenes.GamePlay, Application.loadedLevelName);

        OpenMenu();
        Tap(GameObject.Find("UI_menu_howtoplayButton"));
        Assert.False(Scenes.TouchMenu.activeSelf);
        Assert.True(Scenes.HowToPlay.activeSelf);
        OpenMenu();
        Tap(GameObject.Find("UI_menu_settingsButton"));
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
        Finger(TouchPhase.Began, new Vector2(20, 20));
        Finger(TouchPhase.Ended, new Vector2(20, 20));
        Host.Run(7f);
        Assert.Same(normal, Shown(play));
        Assert.False(Scenes.IntroScreen.activeSelf);
        Assert.True(Scenes.TouchMenu.activeSelf);
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);

        Finger(TouchPhase.Began, Centre(play));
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
        Tap(GameObject.Find("UI_menu_settingsButton"));
        var click = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        UnityEngine.EventSystems.ExecuteEvents.Execute(Scenes.SoundOnButton, click, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(0f, AudioListener.volume);
        UnityEngine.EventSystems.ExecuteEvents.Execute(Scenes.SoundOffButton, click, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
        Assert.Equal(1f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(1f, AudioListener.volume);

        // Muted before the menu opens: the settings panel shows the off button.
        AudioListener.volume = 0;
        OpenMenu();
        Tap(GameObject.Find("UI_menu_settingsButton"));
        Assert.False(Scenes.SoundOnButton.activeSelf);
        Assert.True(Scenes.SoundOffButton.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LayoutScriptsSizeTheirElementsToTheScreen()
    {
        OpenMenu();
        Assert.Equal(0.79f / 0.5625f, GameObject.Find("UI_mainBackground").transform.localScale.x, 4);
        Assert.Equal(1.012f, GameObject.Find("UI_mainBackground").transform.localScale.y, 4);
        Assert.Equal(1.8f * 0.5625f, GameObject.Find("UI_lite_nurse_docBackground").transform.localScale.y, 4);
        Assert.Equal(0.166f / 0.5625f, Scenes.TouchPlay.transform.localScale.x, 4);
        Tap(GameObject.Find("UI_menu_howtoplayButton"));
        Host.Step();
        Assert.Equal(1.8f * 0.5625f, GameObject.Find("UI_howtoplayMenu").transform.localScale.y, 4);

        // A landscape 16:9 screen.
        Host.SetScreen(1920, 1080);
        OpenMenu();
        Assert.Equal(0.79f / (16f / 9), GameObject.Find("UI_mainBackground").transform.localScale.x, 4);
        Assert.Equal(1.8f * 16 / 9, GameObject.Find("UI_lite_nurse_docBackground").transform.localScale.y, 4);
    }
}

public class TouchRunTests : GameTest
{
    static void Finger(TouchPhase phase, Vector2 at)
    {
        Host.Touch(new Touch { phase = phase, position = at, tapCount = 1 });
        Host.Step();
    }

    static void Tap(string name)
    {
        var r = GameObject.Find(name).GetComponent<GUITexture>().GetScreenRect();
        var at = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
        Finger(TouchPhase.Began, at);
        Finger(TouchPhase.Ended, at);
    }

    static Texture Shown(GameObject go) => go.GetComponent<GUITexture>().texture;

    [Fact]
    public void TouchPauseScreenPausesResumesSwapsPanelsAndQuitsToTheMenu()
    {
        Launch();
        Host.Run(0.5f);
        Tap("UI_pauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Scenes.PausedGrp.activeSelf);
        Assert.False(Scenes.InGameGrp.activeSelf);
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
        Launch();
        Tap("UI_pauseButton");
        Tap("UI_Paused_settingsButton");
        Host.Step();
        Assert.Same(Scenes.SoundIcon.GetComponent<UI_Paused_soundIcon_script>().altTexture, Shown(Scenes.SoundIcon));
        Assert.Same(Scenes.SoundBG.GetComponent<UI_Paused_soundBG_script>().altTexture, Shown(Scenes.SoundBG));
        Tap("UI_Paused_soundIcon");
        Assert.False(AudioListener.pause);
        Assert.Empty(Host.Errors);
    }
}
