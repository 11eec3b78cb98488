/*
 * Drives Chartboost ads and video rewards for the home-screen location. Start caches a rewarded
 * video and may show an opening interstitial. Once a video is cached, Update reveals one reward
 * button: the diamond button when the saved tick stamp is old enough, otherwise the random-reward
 * button. The Chartboost events subscribed in OnEnable do the rest: playRewardedVideo marks the
 * next video as rewarded, willDisplayVideo pauses menu music and picks the reward kind,
 * didCompleteRewardedVideo pays it, and the dismiss handlers resume music and recache.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class showAds : MonoBehaviour {

    /// <summary>
    /// Time.time of the last interstitial shown by Ad; it starts at 0, so Ad's first show needs
    /// Time.time past 7 seconds.
    /// </summary>
    float timeTrack;
    public GameObject gameOverPanel;

    /// <summary>
    /// Current time in units of 10^9 ticks (100 seconds each), kept here so willDisplayVideo can
    /// save the value that enabled the diamond button.
    /// </summary>
    int ticks;
    /// <summary>
    /// Set only when the diamond button is offered; willDisplayVideo reads it to restart the wait
    /// and choose the two-diamond reward.
    /// </summary>
    bool changeTicks;
    public GameObject getDiamondsButton;
    public GameObject getRandomButton;
    /// <summary>
    /// Lets Update show one button per cached video; cleared when a button appears and set again
    /// when a rewarded video displays.
    /// </summary>
    bool showDiamondBtnAllowed = true;
    public AudioClip buySound;
    public AudioClip closeSound;
    public GameObject menuMusicObj;

    /// <summary>
    /// Chosen in willDisplayVideo and read by giveReward: true pays a random item, false pays two
    /// diamonds.
    /// </summary>
    bool randomReward;
    int randInt;
    public GameObject twoDiamondsReward;
    public GameObject oneDiamondReward;
    public GameObject oneGorillaReward;
    public GameObject eightyGoldReward;
    /// <summary>
    /// Set by playRewardedVideo so willDisplayVideo can tell a rewarded video from an interstitial
    /// that is also a video.
    /// </summary>
    bool rewardedVideoShown;

    void Start() {

        if (!Chartboost.hasRewardedVideo(CBLocation.HomeScreen)) {

            Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);

        }

        // The opening interstitial runs only outside a finished game: the panel is hidden and
        // gameOver is saved as 0, or there is no gameOver key yet.
        if ((gameOverPanel.activeSelf == false && PlayerPrefs.GetInt("gameOver") == 0) ||
            PlayerPrefs.HasKey("gameOver") == false) {

            StartCoroutine(firstAdDelay());

        }

    }

    void OnEnable() {

        // OnDisable removes the same delegates, so a disabled or destroyed object stops receiving
        // these static events.
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.willDisplayVideo += willDisplayVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;

    }

    void OnDisable() {

        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.willDisplayVideo -= willDisplayVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;

    }

    void Update () {

        if ( Chartboost.hasRewardedVideo(CBLocation.HomeScreen) && showDiamondBtnAllowed ) {

            // DateTime ticks are 100 ns, so dividing by 10^9 counts 100-second units; the > 431
            // test needs at least 432 units, 43,200 s or 12 hours. Example: saved 1000, now 1432
            // gives 432, so the diamond button shows.
            ticks = System.Convert.ToInt32(System.DateTime.Now.Ticks/1000000000);

            // A missing "ticks" key reads as 0, so on a first run the diamond button is offered.
            if ( (ticks - PlayerPrefs.GetInt("ticks")) > 431 ) {
                
                getDiamondsButton.SetActive(true);
                showDiamondBtnAllowed = false;
                changeTicks = true;

            }else {

                getRandomButton.SetActive(true);
                showDiamondBtnAllowed = false;

            }

        }

	}

    public void Ad () {

        // Shows at most once per 7 seconds of play time, never over the game-over panel, and only
        // if an interstitial is already cached; the next one is cached right away.
        if ( Time.time - timeTrack > 7 && gameOverPanel.activeSelf == false 
            && Chartboost.hasInterstitial(CBLocation.HomeScreen) ) {

            Chartboost.showInterstitial(CBLocation.HomeScreen);
            timeTrack = Time.time;
            Chartboost.cacheInterstitial(CBLocation.HomeScreen);

        }

    }

    IEnumerator firstAdDelay() {

        // If nothing is cached after 2 seconds, caching starts instead and this opening chance is
        // skipped; a cached ad shows only in scene index 1.
        yield return new WaitForSeconds (2f);
        if ( Chartboost.hasInterstitial(CBLocation.HomeScreen) ) {

            if ( Application.loadedLevel == 1 ) {

                Chartboost.showInterstitial(CBLocation.HomeScreen);

            }

        }else {

            Chartboost.cacheInterstitial(CBLocation.HomeScreen);

        }

    }

    /// <summary>
    /// Pays whatever willDisplayVideo chose for this video; the location and reward amount sent by
    /// the SDK are unused.
    /// </summary>
    void didCompleteRewardedVideo( CBLocation HomeScreen, int reward ) {

        giveReward();

    }

    void didDismissRewardedVideo ( CBLocation HomeScreen ) {

        menuMusicObj.GetComponent<AudioSource>().UnPause();

        // Caching the next video lets Update's hasRewardedVideo check pass again once it is ready.
        Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
        GetComponent<AudioSource>().PlayOneShot(closeSound , 0.55f);

    }

    void giveReward () {

        if (randomReward) {

            // Integer Random.Range excludes the upper bound, so randInt is 1 to 10: 2 or 4 pay a
            // diamond (20%), odd values a gorilla (50%), and 6, 8 or 10 pay 80 gold (30%).
            randInt = Random.Range(1, 11);

            if ( randInt == 2 || randInt == 4 ) {
                
                Soomla.Store.StoreInventory.GiveItem("diamond_currency_ID" , 1);
                oneDiamondReward.SetActive(true);

            }else if ( randInt == 1 || randInt == 3 || randInt == 5 || 
                       randInt == 7 || randInt == 9 ) {
                
                Soomla.Store.StoreInventory.GiveItem("gorilla" , 1);
                oneGorillaReward.SetActive(true);

            }else if ( randInt == 6 || randInt == 8 || randInt == 10 ) {
                
                Soomla.Store.StoreInventory.GiveItem("coin_currency_ID" , 80);
                eightyGoldReward.SetActive(true);

            }

        }else {

            Soomla.Store.StoreInventory.GiveItem("diamond_currency_ID" , 2);
            twoDiamondsReward.SetActive(true);

        }

        GetComponent<AudioSource>().PlayOneShot(buySound , 1f);

    }

    public void playRewardedVideo () {

        // Set before the show call so the flag is already in place when willDisplayVideo fires.
        rewardedVideoShown = true;
        Chartboost.showRewardedVideo(CBLocation.HomeScreen);

    }

    void didDismissInterstitial ( CBLocation HomeScreen ) {

        // Undoes the pause from willDisplayVideo when the interstitial was a video.
        menuMusicObj.GetComponent<AudioSource>().UnPause();
        GetComponent<AudioSource>().PlayOneShot(closeSound , 0.55f);

    }

    void willDisplayVideo ( CBLocation HomeScreen ) {

        // Only a diamond-button video restarts the 12-hour wait and pays two diamonds. Any other
        // rewarded video pays a random reward; an interstitial video changes neither.
        menuMusicObj.GetComponent<AudioSource>().Pause();

        if (!rewardedVideoShown) {

            return;

        }
        rewardedVideoShown = false;
        showDiamondBtnAllowed = true;
        if (changeTicks) {

            // Saves the tick value read when the diamond button appeared, so the next 12-hour wait
            // counts from then.
            PlayerPrefs.SetInt("ticks" , ticks);
            changeTicks = false;
            randomReward = false;
        }else {

            randomReward = true;

        }

    }

}
