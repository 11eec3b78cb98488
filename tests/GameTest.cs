// Every test starts from a cleared engine (objects, scenes, time, input, PlayerPrefs and the
// stand-ins' state) with the host example's scenes registered. The engine stand-in is static, so
// tests run one at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Random.InitState(7);
        Scenes.Register();
    }

    /// <summary>Launches the game as a player does: the loading scene, then frames until it has loaded the next.</summary>
    protected static void Launch()
    {
        Host.LoadScene(0);
        for (int i = 0; i < 20 && Application.loadedLevel == 0; i++) Host.Step();
        Host.Step();
    }
}
