// The main menu's after-the-run parts: the game-over screen (gameOverCheck, score, highScore,
// myDreamText, the name prompt, the dreamlo leaderboard), the ads (showAds), Facebook (social and
// its login, scores, share and invite panels) and screenShots.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static gameOverCheck GameOverCheck;
    public static showAds Ads;
    public static social Social;

    /// <summary>The leaderboard address gameOverCheck's connectivity check opens. Null: a listener
    /// on this machine that answers (online); a closed local port stands for offline.</summary>
    public static string LeaderboardUrl;

    /// <summary>The folder screenShots writes to.</summary>
    public static string ShotsFolder = Path.Combine(Path.GetTempPath(), "screenShots");

    /// <summary>
    /// Wires the game-over screen, the ads and the Facebook parts onto the shared menu objects, so
    /// MenuCanvas, MainMenuPanel, GameOverPanel, MenuMusic and SquadSkins must already be set;
    /// BuildMenu calls it after BuildMenuPlay and BuildShop.
    /// </summary>
    static partial void BuildGameOver()
    {
        var check = GameOverCheck = Obj("gameOverCheck").AddComponent<gameOverCheck>();
        check.mainMenuPanel = MainMenuPanel;
        check.gameOverPanel = GameOverPanel;
        check.squadSkins = SquadSkins;
        // With no LeaderboardUrl set, the connectivity check points at a loopback listener that
        // answers every request, so the game-over flow finds itself online.
        check.internetCheckUrl = LeaderboardUrl ?? LocalLeaderboard();
        check.namePanel = Obj("name_panel", MenuCanvas, active: false);
        check.nameText = Ui<Text>("name_text", check.namePanel);
        // saveName is reached only through this OK button, on a name panel that starts hidden.
        Button("nameOk_button", check.namePanel, check.saveName);

        Obj("dreamloPrefab").AddComponent<dreamloLeaderBoard>();
        // myDreamText compares with the best before highScore raises it, so it starts first.
        Ui<Text>("myDream_text", GameOverPanel).gameObject.AddComponent<myDreamText>();
        Ui<Text>("score_text", GameOverPanel).gameObject.AddComponent<score>();
        Ui<Text>("highScore_text", GameOverPanel).gameObject.AddComponent<highScore>();
        Ui<Text>("canisterCount_text", GameOverPanel).gameObject.AddComponent<UI_canisterCount_script>();

        // The ads object gets its own AudioSource next to showAds, along with the buy and close
        // clips.
        var ads = Ads = Obj("ads").AddComponent<showAds>();
        ads.gameObject.AddComponent<AudioSource>();
        ads.gameOverPanel = GameOverPanel;
        ads.menuMusicObj = MenuMusic;
        ads.buySound = Clip("buy");
        ads.closeSound = Clip("close");
        // Each reward button plays the video and hides itself.
        ads.getDiamondsButton = Button("getDiamonds_button", MainMenuPanel, () => { ads.playRewardedVideo(); ads.getDiamondsButton.SetActive(false); }, false).gameObject;
        ads.getRandomButton = Button("getRandom_button", MainMenuPanel, () => { ads.playRewardedVideo(); ads.getRandomButton.SetActive(false); }, false).gameObject;
        // The four reward popups start hidden under the menu canvas; nothing here picks which one
        // shows.
        ads.twoDiamondsReward = Obj("twoDiamonds_reward", MenuCanvas, active: false);
        ads.oneDiamondReward = Obj("oneDiamond_reward", MenuCanvas, active: false);
        ads.oneGorillaReward = Obj("oneGorilla_reward", MenuCanvas, active: false);
        ads.eightyGoldReward = Obj("eightyGold_reward", MenuCanvas, active: false);
        // Going back swaps the panels first, then calls exit and bubbleSkin on gameOverCheck, and
        // only then asks showAds for an ad.
        Button("gameOverBack_button", GameOverPanel, () =>
        {
            GameOverPanel.SetActive(false);
            MainMenuPanel.SetActive(true);
            check.exit();
            check.bubbleSkin();
            ads.Ad();
        });

        // The screenshot object comes last; it writes into ShotsFolder, which is under the system
        // temp path unless it is changed before the menu is built.
        BuildSocial();
        Obj("screenShots").AddComponent<screenShots>().folder = ShotsFolder;
    }

    /// <summary>
    /// Creates the social component and hands it every panel and button it drives: the login
    /// interstitial, the share panel, the friends' scores panel and three login buttons, each of
    /// which calls fbLogin.
    /// </summary>
    static void BuildSocial()
    {
        var fb = Social = Obj("social").AddComponent<social>();
        fb.fbInterstitial = Obj("fbInterstitial_panel", MenuCanvas, active: false);
        fb.interstitialLoginBtn = Button("interstitialLogin_button", fb.fbInterstitial, fb.fbLogin).gameObject;
        fb.checkmark = Obj("checkmark", fb.fbInterstitial, active: false);
        Button("interstitialClose_button", fb.fbInterstitial, () => fb.fbInterstitial.SetActive(false));

        fb.fbSharePanel = Obj("fbShare_panel", MenuCanvas, active: false);
        Button("share_button", fb.fbSharePanel, fb.fbShare);
        Button("shareOpen_button", GameOverPanel, () => fb.fbSharePanel.SetActive(true));
        // Through the chained assignment, fbInitialLoginStatus and social hold the same login
        // button, which starts hidden.
        var gameOverLogin = Obj("gameOverLogin", GameOverPanel).AddComponent<fbInitialLoginStatus>();
        gameOverLogin.fbLoginBtn = fb.gameOverLoginBtn = Button("gameOverLogin_button", GameOverPanel, fb.fbLogin, false).gameObject;

        // The friends' scores panel: the login button while signed out, the player's own row,
        // one banner per score, and the invite button while signed in.
        var friends = Obj("friendScores_panel", MenuCanvas, active: false);
        // The same chained assignment gives fbLoginStatus and social one shared score-panel login
        // button.
        friends.AddComponent<fbLoginStatus>().fbLoginBtn = fb.scoreLoginBtn =
            Button("scoreLogin_button", friends, fb.fbLogin, false).gameObject;
        var loginState = friends.AddComponent<fbCheckLoginState>();
        loginState.recommendBtn = Button("invite_button", friends, fb.inviteFriends, false).gameObject;
        fb.mePicObj = Ui<Image>("mePic", friends, false).gameObject;
        fb.meNumberObj = Ui<Text>("meNumber", friends, false).gameObject;
        fb.meNameObj = Ui<Text>("meName", friends, false).gameObject;
        fb.meScoreObj = Ui<Text>("meScore", friends, false).gameObject;
        fb.friendScoreBannerGrp = Obj("friendScoreBannerGrp", friends);
        // The panel is shown before the scores are queried and the login state is checked.
        Button("friends_button", MainMenuPanel, () => { friends.SetActive(true); fb.QueryScores(); loginState.checkLoginState(); });
        Button("friendsClose_button", friends, () => friends.SetActive(false));

        // The banner template is built with no parent and four named children, then turned into a
        // prefab, so it is not part of the panel.
        var banner = Ui<RectTransform>("friendScoreBanner", null).gameObject;
        Ui<Text>("meTopFriends_name", banner);
        Ui<Image>("mePic_image", banner);
        Ui<Text>("scoreTop_text", banner);
        Ui<Text>("meTopFriends_number", banner);
        fb.friendScoreBanner = Host.Prefab(banner);
    }

    /// <summary>
    /// Caches the loopback URL, so however often the menu is built, only one listener and thread
    /// are started.
    /// </summary>
    static string localLeaderboard;

    /// <summary>A leaderboard host on this machine: a listener answering every HTTP request.</summary>
    static string LocalLeaderboard()
    {
        if (localLeaderboard != null) return localLeaderboard;
        // Port 0 lets the system choose a free port; the chosen port is read back from
        // LocalEndpoint at the end.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // A fixed reply: status 200 with the two-byte body "ok", which matches Content-Length 2.
        // Connection close fits, since each client is disposed after one answer.
        byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
        new Thread(() =>
        {
            // The accept loop runs for the life of the process. An IOException from a client that
            // drops is swallowed, so accepting goes on, and IsBackground keeps the thread from
            // holding the program open.
            while (true)
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream()))
                    {
                        // Reads request lines up to the blank line that ends the headers, or to
                        // end of stream, then writes the reply.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        client.GetStream().Write(answer, 0, answer.Length);
                    }
                }
                catch (IOException) { }
        }) { IsBackground = true }.Start();
        return localLeaderboard = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
    }
}
