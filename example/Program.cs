// The host example: plays Unity's part for the project's scripts. It registers the scenes,
// launches the first one and plays a short scripted session, printing what the scripts report.
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Stamps use unscaledTime, so they keep moving while timeScale is 0 during the tutorial and
    /// countdowns; 1.25 prints as "[  1.25s]".
    /// </summary>
    static void Say(string line) => Console.WriteLine($"[{Time.unscaledTime,6:F2}s] {line}");

    /// <summary>
    /// Steps 60 frames per simulated second until done holds or the time runs out (5 seconds is at
    /// most 300 steps). It then checks done once more, so callers can tell success from timeout.
    /// </summary>
    static bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 1f / 60) Host.Step();
        return done();
    }

    // Runs on until an object with the tag is just ahead of the runner, as physics meets it.
    static GameObject Reach(string tag)
    {
        // Looks for a tagged object whose offset along the runner's forward is in [0, 1), that is,
        // less than a unit ahead. It returns null if none appears within 60 seconds.
        Transform runner = Scenes.Runner.transform;
        GameObject found = null;
        RunUntil(() => (found = GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(o =>
            Vector3.Dot(o.transform.position - runner.position, runner.forward) is var d && d >= 0 && d < 1)) != null, 60);
        return found;
    }

    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene(0);
        // Waits up to 5 s for the loading scene to move on, then steps one more frame before it
        // reads the store and Facebook state.
        RunUntil(() => Application.loadedLevel != 0, 5);
        Host.Step();
        Say($"loaded '{Application.loadedLevelName}': alfred owned {StoreInventory.GetItemBalance("alfred")}, equipped {StoreInventory.IsVirtualGoodEquipped("alfred")}, Facebook initialised {FB.IsInitialized}");
        var runner = Scenes.Runner;
        var al = runner.GetComponent<Alfred_Control_Script>();
        Say($"runner spawned: {runner.name}");

        // The first run shows the howToPlay bubble; its OK saves the key, hides the bubble and
        // starts the countdown, which the next wait covers.
        if (Scenes.Tutorial.howToPlay.activeSelf)
        {
            Say($"tutorial bubble shown, time scale {Time.timeScale}; OK");
            Scenes.Click(Scenes.Tutorial.howToPlay.transform.Find("ok_button").gameObject);
        }
        RunUntil(() => Time.timeScale > 0, 5);
        Say($"countdown over, running at {Alfred_Control_Script.speed:F1} units/s");
        Host.Run(1f);

        // After each swipe the animator state is read at 0.2 s, and 1.3 s more lets the move play
        // out before the next swipe.
        foreach (var (name, dir) in new[] { ("right", new Vector2(1, 0)), ("left", new Vector2(-1, 0)), ("up", new Vector2(0, 1)), ("down", new Vector2(0, -1)) })
        {
            Scenes.Swipe(dir);
            Host.Run(0.2f);
            var state = runner.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
            // Null when the state is none of these five, for example DoubleJump.
            string playing = new[] { "Jump", "Slide", "Left", "Right", "Run" }.FirstOrDefault(s => state.IsName(s));
            Say($"swipe {name}: state {playing}, runner at {runner.transform.position}");
            Host.Run(1.3f);
        }

        var pill = Reach("pill");
        Scenes.Contact(pill);
        Say($"pill picked up: pillsCollected {Alfred_Control_Script.pillsCollected}");
        var soda = Reach("creamSoda");
        Scenes.Contact(soda);
        Say($"cream soda picked up: double jumps {al.creamSodaCount}");

        // With no click, the continue panel's timer runs out into the main menu, so the wait
        // allows 10 s.
        Scenes.Contact(Reach("triggerGeo"));
        RunUntil(() => Scenes.DiamondPanel.activeSelf, 3);
        Say($"crash: continue panel {Scenes.DiamondPanel.activeSelf}, time scale {Time.timeScale}");
        RunUntil(() => Application.loadedLevelName == Scenes.MainMenu, 10);
        Host.Run(0.1f);
        Say($"continue panel ran out: Score {PlayerPrefs.GetInt("Score")}, Canisters {PlayerPrefs.GetInt("Canisters")}, scene '{Application.loadedLevelName}'");

        // GameObject.Find sees only active objects, so this relies on the game-over panel being
        // shown.
        string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
        Say($"game-over panel {Scenes.GameOverPanel.activeSelf}: score {Text("score_text")}, best {Text("highScore_text")}, \"{Text("myDream_text")}\"");
        Scenes.Click(GameObject.Find("gameOverBack_button"));
        Host.Step();
        Say($"main menu {Scenes.MainMenuPanel.activeSelf}, game-over panel {Scenes.GameOverPanel.activeSelf}");
        // Errors that the host collected from scripts are printed last.
        foreach (var e in Host.Errors) Say("script error: " + e);
    }
}
