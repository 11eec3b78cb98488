using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ScratchRun : GameTest
{
    static void L(object o) => File.AppendAllText("/tmp/scr/log.txt", o + "\n");
    [Fact]
    public void Explore()
    {
        File.WriteAllText("/tmp/scr/log.txt", "");
        foreach (var k in new[] { "howToPlayTutorial", "canistersTutorial", "drinksTutorial", "gorillaTutorial" }) PlayerPrefs.SetInt(k, 1);
        Launch();
        L("scene " + Application.loadedLevelName + " errors " + Host.Errors.Count);
        foreach (var e in Host.Errors) L(e);
        var r = Scenes.Runner;
        L("runner " + r + " ts " + Time.timeScale);
        Host.Run(4f);
        L("t=" + Time.time + " z=" + r.transform.position.z + " ts " + Time.timeScale + " speed " + Alfred_Control_Script.speed);
        Scenes.Swipe(Vector3.right);
        Host.Run(0.5f);
        L("x after right " + r.transform.position.x);
        Scenes.Swipe(Vector3.up);
        Host.Run(0.2f);
        L("state jump? " + r.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Jump") + " JumpCond " + r.GetComponent<Animator>().GetInteger("JumpCond"));
        Scenes.Swipe(Vector3.up);
        Host.Run(0.3f);
        L("double? " + r.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("DoubleJump") + " soda " + r.GetComponent<Alfred_Control_Script>().creamSodaCount);
        for (int i = 0; i < 60; i++) { Host.Run(1f); L("t=" + Time.time + " pos=" + r.transform.position + " yaw " + r.transform.eulerAngles.y + " ts " + Time.timeScale + " scene " + Application.loadedLevelName); if (Application.loadedLevel != 2) break;
          var sp = Object.FindObjectOfType<spawner_script>(); L(" hallZ " + sp.hallwayZ + " hallX " + sp.hallwayX + " turn " + sp.turnRand + " axis " + sp.turnAxis + " bosses " + string.Join(",", sp.bossesPool.Select(b => b.activeSelf + "@" + b.transform.position)));
          foreach (var b in new[]{"nastasia_bubble","doc_bubble","nastasiaGorilla_bubble"}) { var g = GameObject.Find(b); if (g) { L(" bubble " + b); Scenes.Click(g.transform.Find("ok_button").gameObject); } }
        }
        foreach (var e in Host.Errors) L(e);
    }
}
public class ScratchRun2 : GameTest
{
    static void L(object o) => File.AppendAllText("/tmp/scr/log2.txt", o + "\n");
    [Fact]
    public void Pills()
    {
        File.WriteAllText("/tmp/scr/log2.txt", "");
        foreach (var k in new[] { "howToPlayTutorial", "canistersTutorial", "drinksTutorial", "gorillaTutorial", "nastasiaTutorial", "docTutorial", "nastasiaGorillaTutorial" }) PlayerPrefs.SetInt(k, 1);
        Launch(); Host.Run(3.1f);
        var pill = GameObject.FindGameObjectsWithTag("pill").First();
        L("pill " + pill + " parent " + pill.transform.parent + " pos " + pill.transform.position);
        Scenes.Contact(pill); Host.Step();
        L("pills " + Alfred_Control_Script.pillsCollected);
        for (int i = 0; i < 120*60 && GameObject.FindGameObjectsWithTag("zipline").Length == 0; i++) Host.Step();
        L("zip at " + Time.time + " " + GameObject.FindGameObjectsWithTag("zipline").Length);
        Scenes.Contact(GameObject.FindGameObjectsWithTag("zipline").First());
        for (int i = 0; i < 700; i++) { Host.Step(); if (i % 30 == 0) L(Time.time + " zip " + Scenes.Runner.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Zipline") + " speed " + Alfred_Control_Script.speed); }
        foreach (var e in Host.Errors) L(e);
    }
}
