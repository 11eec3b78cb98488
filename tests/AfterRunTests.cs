// Jobs 15, 18, 19, 20: the game-over screen with the leaderboard name, ads, Facebook, screenshots.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ChartboostSDK;
using Facebook;
using Soomla.Store;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class AfterRunTests : GameTest
{
    /// <summary>
    /// LeaderboardUrl is set to null before every test, so only a test that assigns its own URL
    /// points the game at a host.
    /// </summary>
    public AfterRunTests() => Scenes.LeaderboardUrl = null;

    /// <summary>A player's run ended: the launch opens the game-over screen.</summary>
    static void GameOver(int score)
    {
        // Score and the gameOver flag must be stored before Launch, since the launch reads them to
        // open the game-over screen; the first test expects the flag reset to 0 afterwards.
        PlayerPrefs.SetInt("Score", score);
        PlayerPrefs.SetInt("gameOver", 1);
        Launch();
        Host.Step();
    }

    /// <summary>
    /// The button's name is the assert message, so a click that no handler took reports which
    /// button failed.
    /// </summary>
    static void Click(string button) =>
        Assert.True(ExecuteEvents.Execute(GameObject.Find(button), new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler), button);

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Single throws unless exactly one root-level clone of the prefab exists; clones parented
    /// under other objects are not counted.
    /// </summary>
    static GameObject Clone(GameObject prefab) => Host.Objects.Single(g => g.name == prefab.name + "(Clone)" && !g.transform.parent);
    static int Balance(string id) => StoreInventory.GetItemBalance(id);
    /// <summary>
    /// Counts the "close" clips played on the Ads object's AudioSource; the ad tests read this
    /// count as the number of ads shown so far.
    /// </summary>
    static int Closes() => Host.OneShots(Scenes.Ads.GetComponent<AudioSource>()).Count(c => c.name == "close");

    static string ClosedPort()
    {
        // Port 0 lets the OS pick a free port; the listener stops at once, so the returned URL
        // points at a port nothing listens on and the connection is refused.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return "http://127.0.0.1:" + port + "/";
    }

    /// <summary>A leaderboard host on this machine that answers its one request after the delay.</summary>
    static string SlowHost(int delayMs)
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        // The background thread serves exactly one connection and then stops listening, so any
        // later request to this URL fails; IsBackground keeps it from holding the test process
        // open.
        new Thread(() =>
        {
            using (TcpClient client = l.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream()))
            {
                // ReadLine returns an empty line at the blank line ending the request headers (or
                // null at end of stream), so the reply is sent only after the whole request has
                // arrived.
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                Thread.Sleep(delayMs);
                // A minimal HTTP/1.1 reply whose Content-Length of 2 matches the "ok" body.
                client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
            }
            l.Stop();
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
    }

    /// <summary>Frames until the condition holds; false after the given real milliseconds.</summary>
    static bool Within(Func<bool> done, int ms)
    {
        // Sleeps 10 ms between frames so the deadline is wall-clock time; the last check after the
        // loop catches a condition met by the final step.
        for (var clock = System.Diagnostics.Stopwatch.StartNew(); clock.ElapsedMilliseconds < ms; Thread.Sleep(10))
        {
            if (done()) return true;
            Host.Step();
        }
        return done();
    }

    [Fact]
    public void GameOverScreenShowsTheRunAndSendsANewBestUnderTheStoredName()
    {
        PlayerPrefs.SetString("name", "Ann");
        PlayerPrefs.SetInt("highScore", 100);
        // 120 beats the stored best of 100, so it counts as a new best and is sent once under the
        // stored name "Ann"; with a name already stored, the name panel stays closed.
        GameOver(120);
        Assert.False(Scenes.MainMenuPanel.activeSelf);
        Assert.True(Scenes.GameOverPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("gameOver"));
        Assert.Equal(new Vector3(150, 215, -140), Clone(Scenes.SquadSkins[0]).transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("tryChar"));
        Assert.Equal("120", Text("score_text"));
        Assert.Equal("120", Text("highScore_text"));
        Assert.Equal("New Top Dream", Text("myDream_text"));
        Assert.Equal(120, PlayerPrefs.GetInt("highScoreFriends"));
        var sent = Assert.Single(dreamloLeaderBoard.Scores);
        Assert.Equal(("Ann", 120), (sent.playerName, sent.score));
        Assert.False(Scenes.GameOverCheck.namePanel.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void NamePromptOpensOnlyWithoutANameWhileTheHostAnswersAndTheNameGoesWithTheNextBest()
    {
        // With no listener on the port, the name prompt must stay closed for the full 500 ms.
        Scenes.LeaderboardUrl = ClosedPort();
        GameOver(50);
        Assert.False(Within(() => Scenes.GameOverCheck.namePanel.activeSelf, 500));

        // A host slow to answer holds up no frame; the prompt opens once it answers.
        Scenes.LeaderboardUrl = SlowHost(3000);
        // Launch and the first step must finish within 2000 ms although the host waits 3000 ms, so
        // the request must not block a frame.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        GameOver(60);
        Assert.InRange(clock.ElapsedMilliseconds, 0, 2000);
        Assert.True(Scenes.GameOverPanel.activeSelf);
        Assert.False(Scenes.GameOverCheck.namePanel.activeSelf);
        Assert.True(Within(() => Scenes.GameOverCheck.namePanel.activeSelf, 10000));
        // Typing into nameText and clicking OK stores "Zed" under "name" and closes the prompt.
        Scenes.GameOverCheck.nameText.text = "Zed";
        Click("nameOk_button");
        Assert.Equal("Zed", PlayerPrefs.GetString("name"));
        Assert.False(Scenes.GameOverCheck.namePanel.activeSelf);

        // A name is stored now, so the next best of 70 opens no prompt.
        GameOver(70);
        Assert.False(Scenes.GameOverCheck.namePanel.activeSelf);
        // 10 is below the best of 70: the text reads "My Dream" and nothing is sent, leaving three
        // sends, the first two with an empty name.
        GameOver(10);
        Assert.Equal("My Dream", Text("myDream_text"));
        Assert.Equal(new[] { ("", 50), ("", 60), ("Zed", 70) }, dreamloLeaderBoard.Scores.Select(e => (e.playerName, e.score)));
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(79, 0)]
    [InlineData(80, 1)]
    public void TrialCharacterStandsInAfterItsRunAndOnlyAGoodRunCounts(int score, int tryChar)
    {
        // Trial-character state: skin 10 must take the spawn spot in place of skin 0, and
        // randomCharOver is cleared. tryChar is 0 for a score of 79 and 1 for 80.
        PlayerPrefs.SetInt("randomCharOver", 1);
        PlayerPrefs.SetString("randomLockedChar", "dash");
        GameOver(score);
        Assert.Equal(new Vector3(150, 215, -140), Clone(Scenes.SquadSkins[10]).transform.position);
        Assert.DoesNotContain(Host.Objects, g => g.name == Scenes.SquadSkins[0].name + "(Clone)" && !g.transform.parent);
        Assert.Equal(0, PlayerPrefs.GetInt("randomCharOver"));
        Assert.Equal(tryChar, PlayerPrefs.GetInt("tryChar"));

        // Reloading the menu brings skin 0 back at another position and scale, and tryChar keeps
        // its value.
        Host.LoadScene(1);
        Host.Step();
        var bubble = Clone(Scenes.SquadSkins[0]).transform;
        Assert.Equal(new Vector3(150, 316, -140), bubble.position);
        Assert.Equal(new Vector3(24, 24, 24), bubble.localScale);
        Assert.True(Scenes.MainMenuPanel.activeSelf);
        Assert.Equal(tryChar, PlayerPrefs.GetInt("tryChar"));
    }

    [Fact]
    public void RewardedVideoPaysTwoDiamondsThenARandomRewardWithTheMusicPaused()
    {
        GameOver(10);
        Click("gameOverBack_button");
        var music = Scenes.MenuMusic.GetComponent<AudioSource>();
        bool pausedDuring = false;
        // Records whether the menu music was stopped at the moment the rewarded video completes.
        Chartboost.didCompleteRewardedVideo += (l, r) => pausedDuring = !music.isPlaying;
        // An interstitial video meanwhile leaves the music playing and the diamond video its pay.
        Chartboost.InterstitialIsVideo = true;
        // The cache plus 7 seconds of frames lets an interstitial show on Ad(); it must close once
        // and leave the music playing.
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        Host.Run(7);
        Scenes.Ads.Ad();
        Assert.Equal(1, Closes());
        Assert.True(music.isPlaying);
        int diamonds = Balance("diamond_currency_ID");
        Click("getDiamonds_button");
        Assert.False(Scenes.Ads.getDiamondsButton.activeSelf);
        Assert.True(pausedDuring && music.isPlaying);
        Assert.Equal(diamonds + 2, Balance("diamond_currency_ID"));
        Assert.True(Scenes.Ads.twoDiamondsReward.activeSelf);
        // DateTime ticks are 100 ns, so dividing by 10^9 gives 100-second units; the range
        // now-1..now allows the unit to roll over between the click and this read.
        int now = Convert.ToInt32(DateTime.Now.Ticks / 1000000000);
        Assert.InRange(PlayerPrefs.GetInt("ticks"), now - 1, now);

        Host.Step();
        // Exactly one of the three random rewards must show, and the balance check accepts the
        // matching gain; the clip list checks the exact order of closes and buys, two buys in all.
        Click("getRandom_button");
        var ads = Scenes.Ads;
        Assert.False(ads.getDiamondsButton.activeSelf || ads.getRandomButton.activeSelf);
        Assert.Single(new[] { ads.oneDiamondReward, ads.oneGorillaReward, ads.eightyGoldReward }, r => r.activeSelf);
        Assert.True(Balance("gorilla") == 1 || Balance("coin_currency_ID") == 80 || Balance("diamond_currency_ID") == diamonds + 3);
        Assert.Equal(new[] { "close", "buy", "close", "buy", "close" }, Host.OneShots(ads.GetComponent<AudioSource>()).Select(c => c.name));
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(432, true)]
    [InlineData(430, false)]
    public void DiamondButtonReturnsOnlyTwelveHoursAfterTheLastDiamondVideo(int unitsAgo, bool diamond)
    {
        // 432 units of 100 s is 43,200 s, exactly 12 hours, so the diamond button returns; 430
        // units is 43,000 s, short of that, so the random button shows instead.
        PlayerPrefs.SetInt("ticks", Convert.ToInt32(DateTime.Now.Ticks / 1000000000) - unitsAgo);
        GameOver(10);
        Assert.Equal(diamond, Scenes.Ads.getDiamondsButton.activeSelf);
        Assert.Equal(!diamond, Scenes.Ads.getRandomButton.activeSelf);
    }

    [Fact]
    public void InterstitialComesAtMostEverySevenSecondsAndNeverOverTheGameOverPanel()
    {
        GameOver(10);
        // After 2.5 s no ad is shown; at 7.5 s Ad() still shows none while the game-over panel is
        // open; leaving the panel shows it.
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        Host.Run(2.5f);
        Assert.Equal(0, Closes());
        Host.Run(5f);
        Scenes.Ads.Ad();
        Assert.Equal(0, Closes());
        Click("gameOverBack_button");
        Assert.Equal(1, Closes());
        Assert.True(Chartboost.hasInterstitial(CBLocation.HomeScreen));
        // 6.5 s after that show, Ad() is refused; at 7.1 s it shows, so shows stay at least seven
        // seconds apart.
        Host.Run(6.5f);
        Scenes.Ads.Ad();
        Assert.Equal(1, Closes());
        Host.Run(0.6f);
        Scenes.Ads.Ad();
        Assert.Equal(2, Closes());
    }

    [Fact]
    public void FirstInterstitialComesTwoSecondsAfterTheMenuOpensOrIsCached()
    {
        GameOver(10);
        // On the first menu load an interstitial is cached within 2.1 s but not shown; on the next
        // load it shows between 1.9 and 2.1 s.
        Host.LoadScene(1);
        Host.Run(2.1f);
        Assert.True(Chartboost.hasInterstitial(CBLocation.HomeScreen));
        Assert.Equal(0, Closes());
        Host.LoadScene(1);
        Host.Run(1.9f);
        Assert.Equal(0, Closes());
        Host.Run(0.2f);
        Assert.Equal(1, Closes());
    }

    [Fact]
    public void LoginGivesTheBonusOnceAndShareAndInviteReachFacebook()
    {
        GameOver(10);
        Assert.True(Scenes.Social.fbInterstitial.activeSelf);
        Assert.True(Scenes.Social.gameOverLoginBtn.activeSelf);
        // The interstitial login must pay the bonus balances, set FBInitialLogIn to 1 and hide
        // both login buttons; a second fbLogin leaves the coins at 900, so the bonus is paid once.
        Click("interstitialLogin_button");
        Host.Step();
        Assert.True(FB.IsLoggedIn);
        Assert.Equal((1, 900, 15, 30), (Balance("vs"), Balance("coin_currency_ID"), Balance("diamond_currency_ID"), Balance("gorilla")));
        Assert.Equal(1, PlayerPrefs.GetInt("FBInitialLogIn"));
        Assert.False(Scenes.Social.interstitialLoginBtn.activeSelf);
        Assert.True(Scenes.Social.checkmark.activeSelf);
        Assert.False(Scenes.Social.gameOverLoginBtn.activeSelf);

        Scenes.Social.fbLogin();
        Host.Step();
        Assert.Equal(900, Balance("coin_currency_ID"));

        // Sharing must post exactly one feed and inviting send exactly one app request.
        Click("shareOpen_button");
        Click("share_button");
        Assert.Single(IOSFacebook.FeedsPosted);
        Click("gameOverBack_button");
        Click("friends_button");
        Click("invite_button");
        Assert.Single(IOSFacebook.AppRequestsSent);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FriendScoresSyncTheBestAndListHighToLowWithTheOwnRow()
    {
        string me = IOSFacebook.LocalUserId;
        GameOver(10);
        Scenes.Social.fbLogin();
        // The server holds 800 for the local player while the local best is 1200; the menu load is
        // expected to raise the server score to 1200.
        IOSFacebook.Scores[me] = new IOSFacebook.GraphScore { UserId = me, Name = "Local Player", Score = 800 };
        IOSFacebook.Scores["2"] = new IOSFacebook.GraphScore { UserId = "2", Name = "Bea Friend", Score = 1000 };
        IOSFacebook.Scores["3"] = new IOSFacebook.GraphScore { UserId = "3", Name = "Cy Friend", Score = 500 };
        PlayerPrefs.SetInt("highScoreFriends", 1200);
        Host.LoadScene(1);
        Host.Step();
        Assert.Equal(1200, IOSFacebook.Scores[me].Score);

        // The list is opened, closed and opened again before it is read. Rows are expected in
        // descending order, ranked from 1, showing only the first word of each name, each with a
        // picture sprite.
        Click("friends_button");
        Click("friendsClose_button");
        Click("friends_button");
        Host.Step();
        var banners = Scenes.Social.friendScoreBannerGrp.transform.Cast<Transform>().ToList();
        Assert.Equal(new[] { "Local 1200 1", "Bea 1000 2", "Cy 500 3" }, banners.Select(b =>
            string.Join(" ", new[] { "meTopFriends_name", "scoreTop_text", "meTopFriends_number" }.Select(n => b.Find(n).GetComponent<Text>().text))));
        Assert.All(banners, b => Assert.NotNull(b.Find("mePic_image").GetComponent<Image>().sprite));
        Assert.Equal(("1", "1200", "Local"), (Text("meNumber"), Text("meScore"), Text("meName")));
        Assert.True(Scenes.Social.mePicObj.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ASignedInPlayerWithNoServerEntryIsPostedAndListedInTheNextQuery()
    {
        // The local player has no server entry; opening the friends panel must post the local best
        // of 420, and the next opening lists it second, between 640 and 275.
        GameOver(10);
        Scenes.Social.fbLogin();
        IOSFacebook.Scores["2"] = new IOSFacebook.GraphScore { UserId = "2", Name = "Bea Friend", Score = 640 };
        IOSFacebook.Scores["3"] = new IOSFacebook.GraphScore { UserId = "3", Name = "Cy Friend", Score = 275 };
        PlayerPrefs.SetInt("highScoreFriends", 420);
        Click("gameOverBack_button");
        Click("friends_button");
        Assert.Equal(420, IOSFacebook.Scores[IOSFacebook.LocalUserId].Score);

        Click("friendsClose_button");
        Click("friends_button");
        Host.Step();
        Assert.Equal(("2", "420", "Local"), (Text("meNumber"), Text("meScore"), Text("meName")));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LoginButtonsShowWhileSignedOutAndInviteWhileSignedIn()
    {
        GameOver(10);
        Click("gameOverBack_button");
        Click("friends_button");
        Assert.True(Scenes.Social.scoreLoginBtn.activeSelf);
        // GameObject.Find returns null for a missing or inactive object, and UnityEngine.Object
        // converts to false there, so the invite button must be hidden while signed out.
        Assert.False(GameObject.Find("invite_button"));
        Click("scoreLogin_button");
        Click("friendsClose_button");
        Assert.False(Scenes.Social.scoreLoginBtn.activeSelf);
        Click("friends_button");
        Assert.False(Scenes.Social.scoreLoginBtn.activeSelf);
        Assert.True(GameObject.Find("invite_button"));
        GameOver(10);
        Assert.False(Scenes.Social.gameOverLoginBtn.activeSelf);
    }

    [Theory]
    [InlineData(300, true, 1)]
    [InlineData(299, true, 0)]
    [InlineData(300, false, 0)]
    public void NewBestOverTwoHundredNinetyNineInvitesFriendsWhileSignedIn(int score, bool signedIn, int invites)
    {
        // The first run of 10 sets a low best, so the later run is a new best; only 300 while
        // signed in sends an invite.
        GameOver(10);
        if (signedIn) Scenes.Social.fbLogin();
        GameOver(score);
        Assert.Equal(invites, IOSFacebook.AppRequestsSent.Count);
    }

    [Fact]
    public void LoginPromptShowsEveryOtherStartUntilTheBonusIsTaken()
    {
        // Each start reloads the menu and reports the login prompt; before login it alternates
        // false, true, false, and after login it never shows.
        Func<bool> start = () => { Host.LoadScene(1); Host.Step(); return Scenes.Social.fbInterstitial.activeSelf; };
        GameOver(10);
        Assert.True(Scenes.Social.fbInterstitial.activeSelf);
        Assert.Equal(new[] { false, true, false }, new[] { start(), start(), start() });
        Scenes.Social.fbLogin();
        Host.Step();
        Assert.Equal(new[] { false, false }, new[] { start(), start() });
    }

    [Fact]
    public void KeyDSavesAShotNamedByTheFrameNumber()
    {
        // A fresh random parent folder keeps this test's shots apart; the finally block deletes it
        // and restores the default folder for later tests.
        Scenes.ShotsFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "shots");
        try
        {
            GameOver(10);
            Assert.True(Directory.Exists(Scenes.ShotsFolder));
            Host.PressKey("d");
            Host.Step();
            // The shot's file name is the frame count as four digits followed by " shot.png", and
            // it must be the only file in the folder.
            Assert.True(File.Exists(Path.Combine(Scenes.ShotsFolder, Time.frameCount.ToString("D4") + " shot.png")));
            Assert.Single(Directory.GetFiles(Scenes.ShotsFolder));
        }
        finally
        {
            Directory.Delete(Path.GetDirectoryName(Scenes.ShotsFolder), true);
            Scenes.ShotsFolder = Path.Combine(Path.GetTempPath(), "screenShots");
        }
    }
}
