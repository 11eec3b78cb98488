// The GUITexture (touch) screens: the main menu's touch menu with its how-to-play and settings
// panels, and the run's touch pause screen with the GUIText/GUITexture HUD. A GUITexture's screen
// rectangle comes from its transform: position is the centre in viewport units, localScale the
// size as a share of the screen; the layout scripts set the scale and x, the scene sets y.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Set once by BuildTouchMenu and read by other parts; IntroScreen, HowToPlay and Settings are
    /// created inactive, so at first only TouchMenu's elements are active.
    /// </summary>
    public static GameObject TouchMenu, IntroScreen, HowToPlay, Settings, SoundOnButton, SoundOffButton;
    public static UI_menu_playButton_script TouchPlay;
    public static UI_soundControl_script SoundControl;

    /// <summary>A GUITexture element at viewport (x, y) showing the texture; scripts lay it out.</summary>
    public static GUITexture GuiTex(string name, GameObject parent, float x, float y, string texture = null, bool active = true)
    {
        var go = Obj(name, parent, active: active);
        go.transform.position = new Vector3(x, y, 0);
        var t = go.AddComponent<GUITexture>();
        // With no texture name, the element's own name picks the texture, so GuiTex("UI_intro", …)
        // loads Tex("UI_intro"). Elements whose names differ from their textures, such as the
        // sound pair and the HUD icons, pass a name like "soundBG_on".
        t.texture = Tex(texture ?? name);
        return t;
    }

    static partial void BuildTouchMenu()
    {
        TouchMenu = Obj("UI_menu_grp");
        GuiTex("UI_mainBackground", TouchMenu, 0.5f, 0.5f).gameObject.AddComponent<UI_mainBackground_script>();
        GuiTex("UI_lite_nurse_docBackground", TouchMenu, 0.5f, 0.6f).gameObject.AddComponent<UI_lite_nurse_docBackground_script>();
        IntroScreen = Obj("UI_introScreen", active: false);
        GuiTex("UI_intro", IntroScreen, 0.5f, 0.5f);
        HowToPlay = Obj("UI_howtoplay_grp", active: false);
        GuiTex("UI_howtoplayMenu", HowToPlay, 0.5f, 0.5f).gameObject.AddComponent<UI_howtoplayMenu_script>();
        Settings = Obj("UI_settings_grp", active: false);

        // The touch menu's three buttons share x 0.5 and step down the screen by 0.08 (y 0.3,
        // 0.22, 0.14). Each gets a pressed texture as altTexture and references to the groups it
        // works with.
        var play = TouchPlay = GuiTex("UI_menu_playButton", TouchMenu, 0.5f, 0.3f).gameObject.AddComponent<UI_menu_playButton_script>();
        play.altTexture = Tex("playButton_pressed");
        play.gamePlay = GamePlay;
        play.introScreen = IntroScreen;
        var how = GuiTex("UI_menu_howtoplayButton", TouchMenu, 0.5f, 0.22f).gameObject.AddComponent<UI_menu_howtoplayButton_script>();
        how.altTexture = Tex("howtoplayButton_pressed");
        how.mainMenu = TouchMenu;
        how.howtoplay = HowToPlay;
        var set = GuiTex("UI_menu_settingsButton", TouchMenu, 0.5f, 0.14f).gameObject.AddComponent<UI_menu_settingsButton_script>();
        set.altTexture = Tex("settingsButton_pressed");
        set.menuGrp = TouchMenu;
        set.settings = Settings;

        // The settings panel's sound buttons (uGUI), each calling the control and swapping itself
        // for the other as its OnClick list does; the panel checks the sound when it opens.
        var sound = SoundControl = Obj("soundControl", Settings).AddComponent<UI_soundControl_script>();
        var canvas = Obj("settings_canvas", Settings);
        // soundOn_button is the one shown while sound is on, so pressing it calls SoundOff and
        // shows its partner. The lambda reads the static SoundOffButton at click time, which is
        // why it can name the button created on the next line.
        SoundOnButton = Button("soundOn_button", canvas, () => { sound.SoundOff(); SoundOnButton.SetActive(false); SoundOffButton.SetActive(true); }).gameObject;
        SoundOffButton = Button("soundOff_button", canvas, () => { sound.SoundOn(); SoundOffButton.SetActive(false); SoundOnButton.SetActive(true); }, active: false).gameObject;
        sound.soundOnButton = SoundOnButton;
        sound.soundOffButton = SoundOffButton;
        // Settings is still inactive here, so OnEnable does not run during AddComponent. control
        // is therefore set before the first opening, and each opening of the panel calls
        // soundCheck again.
        Obj("settings_open", Settings).AddComponent<SoundCheckOnEnable>().control = sound;
    }

    public static GameObject PausedGrp, InGameGrp, PausedSettings, SoundIcon, SoundBG;
    public static UI_pauseButton_script TouchPause;

    static partial void BuildTouchPause()
    {
        // The pause button gets a null parent rather than InGameGrp or PausedGrp. Its centre
        // (0.06, 0.95) lies near the top-left corner of the viewport.
        var pause = TouchPause = GuiTex("UI_pauseButton", null, 0.06f, 0.95f).gameObject.AddComponent<UI_pauseButton_script>();
        pause.altTexture = Tex("pauseButton_pressed");
        // One object serves as both the static InGameGrp and the button's inGameUIGrp. It starts
        // active, while PausedGrp and PausedSettings start hidden.
        InGameGrp = pause.inGameUIGrp = Obj("UI_inGame_grp");
        PausedGrp = pause.pausedGrp = Obj("UI_paused_grp", active: false);
        PausedSettings = Obj("UI_pausedSettings_grp", active: false);

        // The background and the settings button share the centre (0.5, 0.5). Resume sits 0.1
        // above at y 0.6 and menu 0.1 below at y 0.4.
        GuiTex("UI_Paused_background", PausedGrp, 0.5f, 0.5f).gameObject.AddComponent<UI_Paused_background_script>();
        GuiTex("UI_Paused_resumeButton", PausedGrp, 0.5f, 0.6f).gameObject.AddComponent<UI_Paused_resumeButton_script>().altTexture = Tex("resume_pressed");
        var set = GuiTex("UI_Paused_settingsButton", PausedGrp, 0.5f, 0.5f).gameObject.AddComponent<UI_Paused_settingsButton_script>();
        set.altTexture = Tex("settings_pressed");
        set.settings = PausedSettings;
        set.pausedGrp = PausedGrp;
        var menu = GuiTex("UI_Paused_menuButton", PausedGrp, 0.5f, 0.4f).gameObject.AddComponent<UI_Paused_menuButton_script>();
        menu.altTexture = Tex("menu_pressed");
        menu.mainMenu = MainMenu;

        var back = GuiTex("UI_Paused_backButton", PausedSettings, 0.1f, 0.8f).gameObject.AddComponent<UI_Paused_backButton_script>();
        back.altTexture = Tex("back_pressed");
        back.settings = PausedSettings;
        back.pausedGrp = PausedGrp;
        var bg = GuiTex("UI_Paused_soundBG", PausedSettings, 0.5f, 0.5f, "soundBG_on").gameObject.AddComponent<UI_Paused_soundBG_script>();
        // Reads back the texture GuiTex just loaded from "soundBG_on", so the script holds the on
        // image as defaultTexture and the off image as altTexture.
        bg.defaultTexture = (Texture2D)bg.GetComponent<GUITexture>().texture;
        bg.altTexture = Tex("soundBG_off");
        SoundBG = bg.gameObject;
        var icon = GuiTex("UI_Paused_soundIcon", PausedSettings, 0.5f, 0.5f, "soundIcon_on").gameObject.AddComponent<UI_Paused_soundIcon_script>();
        icon.altTexture = Tex("soundIcon_off");
        // SoundBG is assigned just above; setting icon.bg before that line would hand the icon a
        // null.
        icon.bg = SoundBG;
        SoundIcon = icon.gameObject;

        // The in-game HUD: counters (GUIText), boss warnings and zipline wheel, and the icons
        // beside the counters.
        GuiText("UI_score", 0.98f, 0.95f).AddComponent<UI_score_script>();
        // Each counter's y matches its icon row: the score with the points and canister icons at
        // 0.95, and the double-jump score with its icon at 0.88.
        GuiText("UI_doubleJumpScore", 0.98f, 0.88f).AddComponent<UI_doubleJumpScore_script>();
        GuiTex("UI_jumpIcon", InGameGrp, 0.2f, 0.1f, "jumpIcon").gameObject.AddComponent<UI_jumpIcon_script>().altTexture = Tex("jumpIcon_warn");
        GuiTex("UI_slideIcon", InGameGrp, 0.3f, 0.1f, "slideIcon").gameObject.AddComponent<UI_slideIcon_script>().altTexture = Tex("slideIcon_warn");
        var zip = GuiTex("UI_ziplineIcon", InGameGrp, 0.9f, 0.8f, "zipline01").gameObject.AddComponent<UI_ziplineIcon_script>();
        // The zipline icon starts on zipline01 and is handed frames 02 to 17, seventeen textures
        // in all.
        zip.texture02 = Tex("zipline02"); zip.texture03 = Tex("zipline03"); zip.texture04 = Tex("zipline04");
        zip.texture05 = Tex("zipline05"); zip.texture06 = Tex("zipline06"); zip.texture07 = Tex("zipline07");
        zip.texture08 = Tex("zipline08"); zip.texture09 = Tex("zipline09"); zip.texture10 = Tex("zipline10");
        zip.texture11 = Tex("zipline11"); zip.texture12 = Tex("zipline12"); zip.texture13 = Tex("zipline13");
        zip.texture14 = Tex("zipline14"); zip.texture15 = Tex("zipline15"); zip.texture16 = Tex("zipline16");
        zip.texture17 = Tex("zipline17");
        GuiTex("UI_canisterIcon", InGameGrp, 0.9f, 0.95f).gameObject.AddComponent<UI_canisterIcon_script>();
        GuiTex("UI_pointsIcon", InGameGrp, 0.8f, 0.95f).gameObject.AddComponent<UI_pointsIcon_script>();
        GuiTex("UI_doubleJumpIcon", InGameGrp, 0.9f, 0.88f).gameObject.AddComponent<UI_doubleJumpIcon_script>();
    }

    static GameObject GuiText(string name, float x, float y)
    {
        // Always parented to InGameGrp, so calls must come after BuildTouchPause assigns
        // InGameGrp. Unlike GuiTex, it takes no parent or active flag and sets no texture.
        var go = Obj(name, InGameGrp);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<GUIText>();
        return go;
    }
}

/// <summary>The settings panel's open event, as the Inspector wires it: the sound control's soundCheck.</summary>
public class SoundCheckOnEnable : MonoBehaviour
{
    /// <summary>
    /// Must be set before the object is first enabled, because OnEnable calls through it directly.
    /// BuildTouchMenu sets it while Settings is still inactive.
    /// </summary>
    public UI_soundControl_script control;
    void OnEnable() => control.soundCheck();
}
