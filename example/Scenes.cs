// The host example's scenes: what the Unity editor's scene files would hold, built from blank
// placeholder objects named and tagged as the scripts look them up, with the Inspector fields
// wired. Build order: the loading scene (0), the main menu with the game-over screen and shop (1),
// the run (2).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public const string Loading = "loading", MainMenu = "mainMenu", GamePlay = "gamePlay";

    public static void Register()
    {
        Host.AddScene(Loading, BuildLoading);
        Host.AddScene(MainMenu, BuildMenu);
        Host.AddScene(GamePlay, BuildRun);
    }

    /// <summary>A placeholder object, optionally under a parent, tagged, or inactive.</summary>
    public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>A UI element (RectTransform) with a component, e.g. Text, Image or Button.</summary>
    public static T Ui<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (!active) go.SetActive(false);
        return typeof(T) == typeof(RectTransform) ? go.GetComponent<T>() : go.AddComponent<T>();
    }

    /// <summary>A button whose click calls a script's method, as the Inspector's OnClick list does.</summary>
    public static Button Button(string name, GameObject parent, Action onClick, bool active = true)
    {
        var b = Ui<Button>(name, parent, active);
        b.onClick.AddListener(() => onClick());
        return b;
    }

    public static AudioClip Clip(string name) => new AudioClip { name = name };
    public static Texture2D Tex(string name) => new Texture2D(64, 64) { name = name };

    // The loading scene: starts the game's services and loads the run or the main menu.
    static void BuildLoading()
    {
        var canvas = Obj("Canvas");
        var bar = Ui<Image>("loadingPanel", canvas);
        bar.fillAmount = 0;
        var loader = Obj("loader");
        loader.AddComponent<startUp>();
        var load = loader.AddComponent<loadLevel>();
        load.gamePlay = GamePlay;
        load.mainMenu = MainMenu;
        load.loadingPanel = bar.gameObject;
        var music = Obj("music");
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<dontDestroy_script>();
    }

    // Shared objects of the main menu that several parts of the scene wire to.
    public static GameObject MenuCanvas, MainMenuPanel, GameOverPanel, MenuMusic;

    static void BuildMenu()
    {
        MenuCanvas = Obj("Canvas");
        new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        MenuMusic = Obj("menuMusic");
        MenuMusic.AddComponent<AudioSource>().Play();
        MainMenuPanel = Obj("mainMenu_panel", MenuCanvas);
        GameOverPanel = Obj("gameOver_panel", MenuCanvas, active: false);
        BuildMenuPlay();
        BuildShop();
        BuildGameOver();
        BuildCounters();
        BuildTouchMenu();
    }

    static void BuildRun()
    {
        BuildRunLevel();
        BuildTouchPause();
    }

    // Each part of a scene is built in a file of its own.
    static partial void BuildShop();
    static partial void BuildGameOver();
    static partial void BuildTouchMenu();
    static partial void BuildRunLevel();
    static partial void BuildTouchPause();

    public static UI_mainMenu_playButton_script MenuPlay;

    // The Play button and the "Try X for free!" offer.
    static void BuildMenuPlay()
    {
        var go = Obj("mainMenu_play", MainMenuPanel);
        var play = MenuPlay = go.AddComponent<UI_mainMenu_playButton_script>();
        play.loading = Loading;
        play.playBtn = Button("playButton", MainMenuPanel, play.Play).gameObject;
        play.tryCharPanel = Obj("tryChar_panel", MainMenuPanel, active: false);
        play.tryCharText = Ui<Text>("tryChar_text", play.tryCharPanel);
        Button("tryButton", play.tryCharPanel, play.tryRandomChar);
        Button("noThanksButton", play.tryCharPanel, play.loadGame);
        play.luluIcon = Obj("luluIcon", play.tryCharPanel, active: false);
        play.dashIcon = Obj("dashIcon", play.tryCharPanel, active: false);
        play.vsIcon = Obj("vsIcon", play.tryCharPanel, active: false);
        play.igorIcon = Obj("igorIcon", play.tryCharPanel, active: false);
        play.boltsIcon = Obj("boltsIcon", play.tryCharPanel, active: false);
    }
}
