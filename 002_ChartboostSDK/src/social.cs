/*
 * Connects the game to Facebook for login, a friends leaderboard, sharing and invites, keeping its
 * flags in PlayerPrefs. Start queries scores one frame later. Both score callbacks merge the
 * server entries with the local best under "highScoreFriends", post that best through setScore and
 * sort the list high to low; ScoresCallback, reached through the public QueryScores, also rebuilds
 * the rank banners. fbLogin only raises the "FBLoginFix" flag, which Update polls to grant a
 * one-time login bonus and hide the login buttons. Until the first login, the login interstitial
 * appears on every other Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using Facebook;

public class social : MonoBehaviour
{

    public GameObject fbSharePanel;
    public GameObject fbInterstitial;
    public GameObject mePicObj;
    public GameObject meNumberObj;
    public GameObject meNameObj;
    public GameObject meScoreObj;
    public GameObject interstitialLoginBtn;
    public GameObject checkmark;
    public GameObject scoreLoginBtn;
    public GameObject gameOverLoginBtn;




    public GameObject friendScoreBanner;
    public GameObject friendScoreBannerGrp;
    /// <summary>
    /// Static, so the last sorted leaderboard outlives this component; each successful score
    /// callback replaces it with a new list.
    /// </summary>
    private static List<object> scores = null;
    /// <summary>
    /// Receives the texture downloaded by LoadPictureEnumerator.
    /// </summary>
    private delegate void LoadPictureCallback (Texture2D texture);

    /// <summary>
    /// Static copy of fbSharePanel, assigned in Start and reachable without a reference to this
    /// component.
    /// </summary>
    public static GameObject fbSharePanelFix = null;

    void Awake() {

        // Invites friends when the last run's Score beat the saved highScore and exceeds 299, the
        // player is logged in and a game has just ended (gameOver is 1).
        if ( PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("highScore")
        && PlayerPrefs.GetInt("Score") > 299
        && FB.IsLoggedIn && PlayerPrefs.GetInt("gameOver") == 1 ) {

            inviteFriends();

        }

    }

    void Start() {

        fbSharePanelFix = fbSharePanel;

        // Called once per Start, so the every-other toggle advances once per scene start.
        fbInterstitialStatus();
        // The coroutine waits for the end of the first frame before querying; without a login the
        // query does nothing.
        StartCoroutine(QueryScoresAltCrt());


    }



    void Update() {

        // fbLogin's callback sets the FBLoginFix flag when the login answers; it is polled here
        // and cleared after one pass so the block runs once per login.
        if (PlayerPrefs.GetInt("FBLoginFix") == 1 && FB.IsInitialized && FB.IsLoggedIn) {
            // The FBInitialLogIn key records that the bonus was paid, so the vs item, 900 coins,
            // 15 diamonds and 30 gorillas are given only while that key is absent.
            if ( PlayerPrefs.HasKey("FBInitialLogIn") == false ) {

                PlayerPrefs.SetInt("FBInitialLogIn" , 1);
                Soomla.Store.StoreInventory.GiveItem("vs" , 1);
                Soomla.Store.StoreInventory.GiveItem("coin_currency_ID" , 900);
                Soomla.Store.StoreInventory.GiveItem("diamond_currency_ID" , 15);
                Soomla.Store.StoreInventory.GiveItem("gorilla" , 30);

                // In both branches the interstitial ends up visible, with its login button swapped
                // for the checkmark.
                if ( fbInterstitial.activeInHierarchy ) {

                    interstitialLoginBtn.SetActive(false);
                    checkmark.SetActive(true);

                }else {

                    fbInterstitial.SetActive(true);
                    interstitialLoginBtn.SetActive(false);
                    checkmark.SetActive(true);

                }

            }

            PlayerPrefs.SetInt("FBLoginFix" , 0);

            // The leaderboard and game-over login buttons are hidden after any login, whether or
            // not the bonus was paid.
            if ( scoreLoginBtn.activeInHierarchy == true ) {

                scoreLoginBtn.SetActive(false);

            }
            if ( gameOverLoginBtn.activeInHierarchy == true ) {

                gameOverLoginBtn.SetActive(false);

            }

        }

    }




    public void fbLogin() {
        
        // The flag is set whatever the outcome; Update also needs FB.IsLoggedIn, so after a
        // cancelled login the flag stays 1 until a later login succeeds.
        FB.Login("public_profile, user_friends, publish_actions", delegate(FBResult result) { PlayerPrefs.SetInt("FBLoginFix" , 1); });


    }










    private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback) {

            // Yielding the WWW resumes once the download finishes; the using block disposes it
            // only after the callback has taken the texture.
            using (WWW www = new WWW (url)) {

                yield return www;
                callback (www.texture);

            }

    }

    public void QueryScores() {
        if (FB.IsLoggedIn) {
            // Requests each score with the user's first name and id; ScoresCallback handles the
            // reply and redraws the banners.
            FB.API("/app/scores?fields=score,user.limit(100).fields(first_name,id)", HttpMethod.GET, ScoresCallback);


        }

    }

    IEnumerator QueryScoresAltCrt() {

        yield return new WaitForEndOfFrame();
        QueryScoresAlt();

    }

    /// <summary>
    /// Sends the same request as QueryScores, but ScoresCallbackAlt only updates scores and the
    /// saved best, without touching the UI.
    /// </summary>
    void QueryScoresAlt() {
        if (FB.IsLoggedIn) {
            FB.API("/app/scores?fields=score,user.limit(100).fields(first_name,id)", HttpMethod.GET, ScoresCallbackAlt);


        }

    }


    void ScoresCallbackAlt (FBResult result) {

            Util.Log ("ScoresCallbackAlt");
            // On an error the earlier scores list is kept, because it is replaced only after this
            // check.
            if (result.Error != null) {

                Util.LogError (result.Error);
                return;

            }

            Debug.Log (result.Text);

            scores = new List<object> ();
            List<object> listResult = Util.DeserializeScores (result.Text);
            bool meOnServer = false;

            foreach (object obj in listResult) {

                Dictionary<string, object> entry = (Dictionary<string, object>)obj;
                Dictionary<string, object> user = (Dictionary<string, object>)entry ["user"];
                string userId = (string)user ["id"];

                if (string.Equals (userId, FB.UserId)) {

                    // Keeps the higher of the server and local best: server 250 with local 400
                    // shows and posts 400; server 500 with local 400 raises the saved best to 500.
                    int serverScore = getScoreFromEntry (entry);
                    Util.Log ("Local players score on server is " + serverScore);

                    if (serverScore < PlayerPrefs.GetInt("highScoreFriends")) {

                        Util.Log ("Locally overriding with just acquired score: "+ PlayerPrefs.GetInt("highScoreFriends"));
                        serverScore = PlayerPrefs.GetInt("highScoreFriends");

                    }

                    entry ["score"] = serverScore.ToString ();
                    PlayerPrefs.SetInt("highScoreFriends" , serverScore);
                    // Posted even when the server already holds the same value.
                    setScore();
                    meOnServer = true;

                }

                scores.Add (entry);

            }

            // A player with no entry on the server yet posts the saved best, so the next query lists them.
            if (!meOnServer && PlayerPrefs.HasKey("highScoreFriends")) {

                setScore();

            }

            scores.Sort (delegate (object firstObj, object secondObj) {

                // Negating CompareTo sorts in descending order, so 500 comes before 400; List.Sort
                // is unstable, so equal scores have no fixed order.
                return -getScoreFromEntry (firstObj).CompareTo (getScoreFromEntry (secondObj));

            });

        }

        private int getScoreFromEntry (object obj) {

            // Convert.ToInt32 reads both the value the deserializer returns and the string the
            // callbacks write back into entry["score"].
            Dictionary<string, object> entry = (Dictionary<string, object>)obj;
            return System.Convert.ToInt32 (entry ["score"]);

        }

        /// <summary>
        /// Does the same merge, post and sort as ScoresCallbackAlt, then rebuilds the whole
        /// leaderboard panel from the sorted list.
        /// </summary>
        void ScoresCallback (FBResult result) {

            Util.Log ("ScoresCallback");
            if (result.Error != null) {

                Util.LogError (result.Error);
                return;

            }

            Debug.Log (result.Text);

            scores = new List<object> ();
            List<object> listResult = Util.DeserializeScores (result.Text);
            bool meOnServer = false;

            foreach (object obj in listResult) {

                Dictionary<string, object> entry = (Dictionary<string, object>)obj;
                Dictionary<string, object> user = (Dictionary<string, object>)entry ["user"];
                string userId = (string)user ["id"];

                if (string.Equals (userId, FB.UserId)) {

                    int serverScore = getScoreFromEntry (entry);
                    Util.Log ("Local players score on server is " + serverScore);

                    if (serverScore < PlayerPrefs.GetInt("highScoreFriends")) {

                        Util.Log ("Locally overriding with just acquired score: "+ PlayerPrefs.GetInt("highScoreFriends"));
                        serverScore = PlayerPrefs.GetInt("highScoreFriends");

                    }

                    entry ["score"] = serverScore.ToString ();
                    PlayerPrefs.SetInt("highScoreFriends" , serverScore);
                    setScore();
                    meOnServer = true;

                }

                scores.Add (entry);

            }

            // A player with no entry on the server yet posts the saved best, so the next query lists them.
            if (!meOnServer && PlayerPrefs.HasKey("highScoreFriends")) {

                setScore();

            }

            scores.Sort (delegate (object firstObj, object secondObj) {

                return -getScoreFromEntry (firstObj).CompareTo (getScoreFromEntry (secondObj));

            });

                    // clear friend scores on restart
                    int restart = 0;
                    // Old banners are removed first, so repeated queries replace the rows instead
                    // of stacking them.
                    foreach( Transform child in friendScoreBannerGrp.transform) {
                        Destroy(child.gameObject);
                    }

                    
            foreach (object obj in scores) {

                Dictionary<string, object> entry = (Dictionary<string, object>)obj;
                Dictionary<string, object> user = (Dictionary<string, object>)entry ["user"];
                // Counted before any check, so restart is the 1-based rank in the sorted list: the
                // top score gets 1.
                restart++;
                string userId = (string)user["id"];

                // The local player's entry also fills the separate "me" fields, and still gets its
                // own row below.
                if ( string.Equals(userId, FB.UserId) ) {

                    meNumberObj.SetActive(true);
                    meNumberObj.GetComponent<Text>().text = restart.ToString();
                    meScoreObj.SetActive(true);
                    meScoreObj.GetComponent<Text>().text = entry["score"].ToString();
                    meNameObj.SetActive(true);
                    meNameObj.GetComponent<Text>().text = user["first_name"].ToString();

                    // The picture takes two requests: the Graph call returns a body from which the
                    // image URL is read, then LoadPictureEnumerator downloads the image.
                    FB.API(Util.GetPictureURL(userId, 128, 128) , HttpMethod.GET , delegate (FBResult pictureResult) {

                        string pictureUrl = Util.DeserializePictureURLString (pictureResult.Text);

                        StartCoroutine(LoadPictureEnumerator (pictureUrl, delegate (Texture2D pictureTexture) {

                            mePicObj.SetActive(true);
                            mePicObj.GetComponent<Image>().sprite = Sprite.Create(pictureTexture, new Rect(0, 0, pictureTexture.width, pictureTexture.height), new Vector2(0.5f, 0.5f));
            
                        }));

                    });

                }

                        GameObject friendScoreBannerClone = Instantiate(friendScoreBanner);  
       
                        // Assigning transform.parent keeps the world transform, which can change
                        // the local scale, so the scale is reset to 1 on the next line.
                        friendScoreBannerClone.transform.parent = friendScoreBannerGrp.transform;  
                        friendScoreBannerClone.transform.localScale = new Vector3(1f, 1f, 1f);
                        

                        Transform meTopFriends_name = friendScoreBannerClone.transform.Find("meTopFriends_name");
                        Transform mePic_image = friendScoreBannerClone.transform.Find("mePic_image");
                            // The row's picture stays hidden until its texture arrives.
                            mePic_image.gameObject.SetActive(false);
                        Transform scoreTop_text = friendScoreBannerClone.transform.Find("scoreTop_text");
                        Transform meTopFriends_number = friendScoreBannerClone.transform.Find("meTopFriends_number");


                        Text meTopFriends_name_text = meTopFriends_name.GetComponent<Text>();
                        Image mePic_image_image = mePic_image.GetComponent<Image>();
                        Text scoreTop_text_text = scoreTop_text.GetComponent<Text>();
                        Text meTopFriends_number_text = meTopFriends_number.GetComponent<Text>();


                        meTopFriends_name_text.text = user["first_name"].ToString();

                        // mePic_image and mePic_image_image are declared inside the loop, so each
                        // picture callback fills its own row even after the loop has moved on.
                        FB.API(Util.GetPictureURL(userId, 128, 128) , HttpMethod.GET , delegate (FBResult pictureResult) {

                        string pictureUrl = Util.DeserializePictureURLString (pictureResult.Text);

                        StartCoroutine(LoadPictureEnumerator (pictureUrl, delegate (Texture2D pictureTexture) {

                            mePic_image.gameObject.SetActive(true);
                            mePic_image_image.sprite = Sprite.Create(pictureTexture, new Rect(0, 0, pictureTexture.width, pictureTexture.height), new Vector2(0.5f, 0.5f));
            
                        }));

                    });
                        scoreTop_text_text.text = entry["score"].ToString();
                        meTopFriends_number_text.text = restart.ToString();

            }

        }

        private void setScore() {
            
            // Without a login nothing is posted; with no saved best, GetInt posts 0. The reply is
            // only logged.
            if (FB.IsLoggedIn) {

                Dictionary<string, string> parameters = new Dictionary<string,string> ();
                parameters ["score"] = PlayerPrefs.GetInt("highScoreFriends").ToString();

                FB.API ("/me/scores", HttpMethod.POST, delegate(FBResult r) {

                    Util.Log ("Result: " + r.Text);

                }, parameters);

         }

        }



        public void fbShare() {
            
                 // Opens the feed dialog with a fixed link, caption, description and picture; the
                 // callback is null, so the result is ignored.
                 FB.Feed( 
                        string.Empty,
                        link: "https://fb.me/YOUR_APP_LINK_ID",
                        linkName: "Dream Dodger",
                        linkCaption: "I'm playing this awesome game",
                        linkDescription: "Join the grumpy grandpa in his quest of escaping from a reckless retirement home! Joking, farting, riding ziplines and gorillas, dying and then dreaming all over again is all part of the wacky Dream Dodger experience.",
                        picture: "http://www.studio.example/images/main_icon_rounded_128_02.png",
                        mediaSource: string.Empty,
                        actionName: string.Empty,
                        actionLink: string.Empty,
                        reference: string.Empty,
                        properties: null,
                        callback: null
);


           }

        public void inviteFriends() {

            // Opens an app request dialog with only a message and a title set; the result is not
            // handled.
            FB.AppRequest(
                "This game is awesome, check it out",
                null,
                null,
                null,
                null,
                string.Empty,
                "Invite your friends to help Alfred escape his dream",
                null
                );

        }










        /// <summary>
        /// Before the first login, everyOther starts at -1 and is multiplied by -1 on each call: 1
        /// shows the interstitial and -1 leaves it hidden. Example: -1 becomes 1 (shown), then 1
        /// becomes -1 (hidden).
        /// </summary>
        void fbInterstitialStatus() {

            if ( PlayerPrefs.HasKey("FBInitialLogIn") == false ) {

                if ( PlayerPrefs.HasKey("everyOther") == false ) {

                    PlayerPrefs.SetInt("everyOther" , -1);

                }

                PlayerPrefs.SetInt("everyOther" , PlayerPrefs.GetInt("everyOther") * -1 );

                if ( PlayerPrefs.GetInt("everyOther") == 1 ) {

                    fbInterstitial.SetActive(true);

                }

            }

        }





    }
