// Jobs 1-3: the first launch, music kept across scenes, and the main menu's Play button.
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each fact drives real scenes through Host and reads the results from scene objects, PlayerPrefs
/// and the store inventory; setting gameOver to 1 is what sends a launch to the main menu instead
/// of into a run.
/// </summary>
public class StartTests : GameTest
{
    [Fact]
    public void LoadingSceneFillsTheBarAndLoadsTheRunOrTheMenu()
    {
        Host.LoadScene(0);
        var bar = GameObject.Find("loadingPanel").GetComponent<Image>();
        var fills = new System.Collections.Generic.List<float>();
        // The frame cap ends the loop if the scene never changes, and if (bar) uses Unity's
        // overloaded bool so a bar destroyed by the scene change is not read.
        while (Application.loadedLevel == 0 && Time.frameCount < 30) { Host.Step(); if (bar) fills.Add(bar.fillAmount); }
        Assert.Equal(Scenes.GamePlay, Application.loadedLevelName);
        // OrderBy is a stable sort, so the list matches its sorted copy only if the fill never
        // drops: 0.2, 0.5, 0.5, 0.9 passes, while 0.2, 0.6, 0.4 fails.
        Assert.True(fills.Count >= 3 && fills.Max() > 0 && fills.SequenceEqual(fills.OrderBy(f => f)));

        PlayerPrefs.SetInt("gameOver", 1);
        Host.LoadScene(0);
        // A local counter is used here because Time.frameCount may already be 30 or more after the
        // first loop, which would end this loop at once.
        for (int i = 0; i < 30 && Application.loadedLevel == 0; i++) Host.Step();
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
    }

    [Fact]
    public void FirstLaunchReachesARunWithAlfred()
    {
        Launch();
        Assert.Equal(Scenes.GamePlay, Application.loadedLevelName);
        Assert.Equal(1, StoreInventory.GetItemBalance("alfred"));
        Assert.True(StoreInventory.IsVirtualGoodEquipped("alfred"));
        Assert.True(FB.IsInitialized);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
        Host.Run(1f);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LaunchAfterAGameOverOpensTheGameOverPanel()
    {
        PlayerPrefs.SetInt("gameOver", 1);
        Launch();
        Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
        Assert.True(Scenes.GameOverPanel.activeSelf);
        Assert.False(Scenes.MainMenuPanel.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void OneMusicInstanceSurvivesSceneLoads()
    {
        Launch();
        var music = GameObject.Find("music");
        Assert.NotNull(music);
        Host.LoadScene(0);
        Host.Step();
        Assert.Single(Host.Objects, g => g.name == "music");
        // Unity's == on objects compares identity, so this shows the object from before the reload
        // was kept rather than replaced.
        Assert.True(music == GameObject.Find("music"));
    }

    [Fact]
    public void PlayLoadsTheRunOrOffersALockedCharacter()
    {
        PlayerPrefs.SetInt("gameOver", 1);
        Launch();
        Scenes.MenuPlay.Play();
        Host.Step();
        Assert.Equal(Scenes.Loading, Application.loadedLevelName);

        PlayerPrefs.SetInt("gameOver", 1);
        // A tryChar of 3 makes Play show an offer of a locked character instead of loading a
        // scene.
        PlayerPrefs.SetInt("tryChar", 3);
        Launch();
        var play = Scenes.MenuPlay;
        play.Play();
        Assert.True(play.tryCharPanel.activeSelf);
        Assert.False(play.playBtn.activeSelf);
        Assert.Matches("^Try (Lulu|Dash|VS|Igor|Bolts) for free!$", play.tryCharText.text);
        // Taking the offer clears tryChar and stores the chosen name in lower case.
        play.tryRandomChar();
        Assert.Equal(0, PlayerPrefs.GetInt("tryChar"));
        Assert.Equal(1, PlayerPrefs.GetInt("allowRandomLockedChar"));
        Assert.Contains(PlayerPrefs.GetString("randomLockedChar"), new[] { "lulu", "dash", "vs", "igor", "bolts" });
        Host.Step();
        Assert.Equal(Scenes.Loading, Application.loadedLevelName);
    }

    [Fact]
    public void AnOwnedCharacterIsNotOffered()
    {
        PlayerPrefs.SetInt("gameOver", 1);
        PlayerPrefs.SetInt("tryChar", 3);
        Launch();
        // With four of the five owned, the offer can only name Bolts; once Bolts is owned too,
        // Play loads the Loading scene with no offer.
        foreach (var c in new[] { "lulu", "dash", "vs", "igor" }) StoreInventory.GiveItem(c, 1);
        Scenes.MenuPlay.Play();
        Assert.Equal("Try Bolts for free!", Scenes.MenuPlay.tryCharText.text);
        StoreInventory.GiveItem("bolts", 1);
        PlayerPrefs.SetInt("gameOver", 1);
        Launch();
        Scenes.MenuPlay.Play();
        Host.Step();
        Assert.Equal(Scenes.Loading, Application.loadedLevelName);
    }
}
