/*
 * Manages Chartboost interstitial and rewarded-video ads, plus Unity Ads shows, mostly gated by
 * the saved "Anuncios" preference, where 0 leaves ads on. Start hides the video button, requests
 * caching for every location and records which interstitial is already ready. The play methods
 * check readiness again, pick one cached location by a fixed priority, or request caching when
 * none is found. Chartboost events are attached in OnEnable and detached in OnDisable, and most
 * handlers just append a trace to infoText. A completed rewarded video reaches VideoOk, which
 * calls into the MenuPausa component on the same object except in scene M1, where that component
 * is never fetched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;
using UnityEngine.SceneManagement;

public class AnunChart : MonoBehaviour
{
    /// <summary>
    /// Receives the event trace: every Chartboost handler and HandleAdResult write to it, so it
    /// must be assigned before those events arrive or the handlers fail.
    /// </summary>
    public Text infoText;
    /// <summary>
    /// Toggled by each ReproducirInter call; it starts false, so only every second call reaches the
    /// ad code.
    /// </summary>
    private bool siyno;
    private MenuPausa menupause;
    private string nomesce;


    /// <summary>
    /// Read once in Start; 0, which is also what PlayerPrefs.GetInt returns when the key is
    /// missing, leaves ads on, and any other value skips every path that checks this field.
    /// </summary>
    private int anunoff;
    

    private bool hasInterstitial = false;
    private bool hasMoreApps = false;
    private bool hasRewardedVideo = false;
    private bool hasInPlay = false;
    

    private int frameCount;

    
    private bool ageGate = false;
    private bool activeAgeGate = false;


    // Localiza tipo de inter/video
    private int localizaciVid;
    /// <summary>
    /// Interstitial location chosen by HaiInter: 0 none found, 1 Achievements, 2 GameScreen, 3
    /// Default. The video field above works the same way in Haivideos, with 0 to 4.
    /// </summary>
    private int localizaciInt;
    
    /// <summary>
    /// Shown by Haivideos once a rewarded video is cached; hidden in Start and after each
    /// ReproducirVideo call.
    /// </summary>
    public GameObject boton;

    private bool autocache = true;
    private bool showInterstitial = true;
    private bool showMoreApps = true;
    private bool showRewardedVideo = true;
    
    void Start()
    {
        anunoff = PlayerPrefs.GetInt("Anuncios");
        this.boton.SetActive(false);
        // VideoOk tests this name again, and both checks must agree so menupause is only used in
        // scenes where it was fetched.
        nomesce = SceneManager.GetActiveScene().name;
        if (nomesce != "M1")
        {
            menupause = gameObject.GetComponent<MenuPausa>();
        }
        // HaiInter runs right after the cache requests, so it only records a location that is
        // ready by then; if none is, localizaciInt stays 0 and ReproducirInter checks again before
        // showing.
        if (anunoff == 0)
        {
            CacheInter();
            VideoInter();
            HaiInter();
        }
    }

    // Cachea inter
    void CacheInter()
    {
        if (anunoff == 0)
        {
            // Each location is requested only when nothing is cached there, so repeated calls do
            // not ask again for an ad that is already ready.
            if (!Chartboost.hasInterstitial(CBLocation.Default))
            {
                Chartboost.cacheInterstitial(CBLocation.Default);
            }
            if (!Chartboost.hasInterstitial(CBLocation.Achievements))
            {
                Chartboost.cacheInterstitial(CBLocation.Achievements);
            }
            if (!Chartboost.hasInterstitial(CBLocation.GameScreen))
            {
                Chartboost.cacheInterstitial(CBLocation.GameScreen);
            }
        }
    }

    // Cachea videos
    void VideoInter()
    {
        if (anunoff == 0)
        {
            // Same pattern as CacheInter, over the four rewarded-video locations.
            if (!Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
            {
                Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
            }
            if (!Chartboost.hasRewardedVideo(CBLocation.IAPStore))
            {
                Chartboost.cacheRewardedVideo(CBLocation.IAPStore);
            }
            if (!Chartboost.hasRewardedVideo(CBLocation.LeaderBoard))
            {
                Chartboost.cacheRewardedVideo(CBLocation.LeaderBoard);
            }
            if (!Chartboost.hasRewardedVideo(CBLocation.LevelComplete))
            {
                Chartboost.cacheRewardedVideo(CBLocation.LevelComplete);
            }
        }
    }

    // Comprueba si tenemos inter
    public void HaiInter()
    {
        if (anunoff == 0)
        {
            // The checks run in order and a later match overwrites an earlier one, so when several
            // are cached Default wins over GameScreen, which wins over Achievements.
            if (Chartboost.hasInterstitial(CBLocation.Achievements))
            {
                this.localizaciInt = 1;
            }
            if (Chartboost.hasInterstitial(CBLocation.GameScreen))
            {
                this.localizaciInt = 2;
            }
            if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                this.localizaciInt = 3;
            }
        }
    }

    // Reproducción de anuncio
    public void ReproducirInter()
    {
        // The first call only arms the flag and the second one shows. Starting from false: call 1
        // sets true, call 2 re-checks and shows an interstitial then sets false, call 3 sets true
        // again.
        if (siyno)
        {
            if (anunoff == 0)
            {
                // Refreshes localizaciInt just before the switch, so a location that finished
                // caching after Start is picked up.
                HaiInter();
                switch (localizaciInt)
                {
                    // 0 means no interstitial location was found, so instead of showing, caching
                    // is requested for a later call.
                    case 0:
                        CacheInter();
                        break;
                    case 1:
                        Chartboost.showInterstitial(CBLocation.Achievements);
                        break;
                    case 2:
                        Chartboost.showInterstitial(CBLocation.GameScreen);
                        break;
                    case 3:
                        Chartboost.showInterstitial(CBLocation.Default);
                        break;
                }
            }
            // The reset runs even when ads are off, so the every-second-call rhythm holds either
            // way.
            this.siyno = false;
        }
        else
        {
            this.siyno = true;
        }
    }

    // Comprueba si tenemos videos
    public void Haivideos()
    {
        if (anunoff == 0)
        {
            // Later checks overwrite earlier ones, so LevelComplete wins over LeaderBoard,
            // IAPStore and HomeScreen. The button is only turned on here, never off.
            if (Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
            {
                this.localizaciVid = 1;
                this.boton.SetActive(true);
            }
            if (Chartboost.hasRewardedVideo(CBLocation.IAPStore))
            {
                this.localizaciVid = 2;
                this.boton.SetActive(true);
            }
            if (Chartboost.hasRewardedVideo(CBLocation.LeaderBoard))
            {
                this.localizaciVid = 3;
                this.boton.SetActive(true);
            }
            if (Chartboost.hasRewardedVideo(CBLocation.LevelComplete))
            {
                this.localizaciVid = 4;
                this.boton.SetActive(true);
            }
        }
    }

    // Reproducción de video
    public void ReproducirVideo()
    {
        if (anunoff == 0)
        {
            // Same flow as ReproducirInter without the toggle: re-check, show the chosen location,
            // or request caching for all four when the code is still 0.
            Haivideos();
            switch (localizaciVid)
            {
                case 0:
                    VideoInter();
                    break;
                case 1:
                    Chartboost.showRewardedVideo(CBLocation.HomeScreen);
                    break;
                case 2:
                    Chartboost.showRewardedVideo(CBLocation.IAPStore);
                    break;
                case 3:
                    Chartboost.showRewardedVideo(CBLocation.LeaderBoard);
                    break;
                case 4:
                    Chartboost.showRewardedVideo(CBLocation.LevelComplete);
                    break;
            }
        }
        // Runs whether or not ads are on, keeping the button hidden until Haivideos finds a cached
        // video again.
        this.boton.SetActive(false);
    }
    
    

    /// <summary>
    /// Each subscription must be mirrored in OnDisable. The Chartboost events are static, so a
    /// handler left attached would keep calling into this component after it is disabled.
    /// </summary>
    void OnEnable()
    {
        // Listen to all impression-related events
        
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        // Again for the boolean-returning methods
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;
        Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps += didDismissMoreApps;
        Chartboost.didCloseMoreApps += didCloseMoreApps;
        Chartboost.didClickMoreApps += didClickMoreApps;
        Chartboost.didCacheMoreApps += didCacheMoreApps;
        // Once more for the boolean-returning methods
        Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps += didDisplayMoreApps;
        Chartboost.didFailToRecordClick += didFailToRecordClick;
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        // Again for the delegate method with a boolean return
        Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
        Chartboost.didCacheInPlay += didCacheInPlay;
        Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
        Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
        Chartboost.willDisplayVideo += willDisplayVideo;
    }


    void OnDisable()
    {
        // Remove event handlers
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.didClickInterstitial -= didClickInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
        Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps -= didDismissMoreApps;
        Chartboost.didCloseMoreApps -= didCloseMoreApps;
        Chartboost.didClickMoreApps -= didClickMoreApps;
        Chartboost.didCacheMoreApps -= didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps -= didDisplayMoreApps;
        Chartboost.didFailToRecordClick -= didFailToRecordClick;
        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
        Chartboost.didCacheInPlay -= didCacheInPlay;
        Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
        Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
        Chartboost.willDisplayVideo -= willDisplayVideo;
    }

    void didInitialize(bool status)
    {
        infoText.text += string.Format("didInitialize: {0}", status);
    }

    

    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        // Handlers append with +=, so entries pile up in infoText for as long as the component
        // lives.
        infoText.text += string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location);
    }

    void didDismissInterstitial(CBLocation location)
    {
        infoText.text += "didDismissInterstitial: " + location;
    }

    void didCloseInterstitial(CBLocation location)
    {
        infoText.text += "didCloseInterstitial: " +  location;
    }

    void didClickInterstitial(CBLocation location)
    {
        infoText.text += "didClickInterstitial: " + location;
    }

    void didCacheInterstitial(CBLocation location)
    {
        infoText.text += "didCacheInterstitial: " + location;
    }

    /// <summary>
    /// Chartboost asks before displaying; showInterstitial starts true and is not changed in this
    /// class, so every interstitial is allowed, while false would block it.
    /// </summary>
    bool shouldDisplayInterstitial(CBLocation location)
    {
        infoText.text += "shouldDisplayInterstitial @" + location + " : " + showInterstitial;
        return showInterstitial;
    }

    void didDisplayInterstitial(CBLocation location)
    {
        infoText.text += "didDisplayInterstitial: " + location;
    }

    

    void didFailToLoadMoreApps(CBLocation location, CBImpressionError error)
    {
        infoText.text += string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location);
    }

    void didDismissMoreApps(CBLocation location)
    {
        infoText.text += string.Format("didDismissMoreApps at location: {0}", location);
    }

    void didCloseMoreApps(CBLocation location)
    {
        infoText.text += string.Format("didCloseMoreApps at location: {0}", location);
    }

    void didClickMoreApps(CBLocation location)
    {
        infoText.text += string.Format("didClickMoreApps at location: {0}", location);
    }

    void didCacheMoreApps(CBLocation location)
    {
        infoText.text += string.Format("didCacheMoreApps at location: {0}", location);
    }

    bool shouldDisplayMoreApps(CBLocation location)
    {
        // Same gate as shouldDisplayInterstitial, for the More Apps screen.
        infoText.text += string.Format("shouldDisplayMoreApps at location: {0}: {1}", location, showMoreApps);
        return showMoreApps;
    }

    void didDisplayMoreApps(CBLocation location)
    {
        infoText.text += "didDisplayMoreApps: " + location;
    }

    

    void didFailToRecordClick(CBLocation location, CBClickError error)
    {
        infoText.text += string.Format("didFailToRecordClick: {0} at location: {1}", error, location);
    }

    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        infoText.text += string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location);
    }

    void didDismissRewardedVideo(CBLocation location)
    {
        infoText.text += "didDismissRewardedVideo: " + location;
    }

    /// <summary>
    /// Only a completed video runs VideoOk; displaying, clicking or closing it pays nothing.
    /// </summary>
    void didCloseRewardedVideo(CBLocation location)
    {
        infoText.text += "didCloseRewardedVideo: " + location;
    }

    void didClickRewardedVideo(CBLocation location)
    {
        infoText.text += "didClickRewardedVideo: " + location;
    }

    void didCacheRewardedVideo(CBLocation location)
    {
        infoText.text += "didCacheRewardedVideo: " + location;
    }

    bool shouldDisplayRewardedVideo(CBLocation location)
    {
        // Same gate again; returning false here would stop the video before it could reach
        // didCompleteRewardedVideo.
        infoText.text += "shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo;
        return showRewardedVideo;
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        // VideoOk ignores the reward amount, which only appears in the log line.
        VideoOk();
        infoText.text += string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location);
    }

    void didDisplayRewardedVideo(CBLocation location)
    {
        infoText.text += "didDisplayRewardedVideo: " + location;
    }

    

    void didCacheInPlay(CBLocation location)
    {
        infoText.text += "didCacheInPlay called: " + location;
    }

    void didFailToLoadInPlay(CBLocation location, CBImpressionError error)
    {
        infoText.text += string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location);
    }

    void didPauseClickForConfirmation()
    {
    }

    void willDisplayVideo(CBLocation location)
    {
        infoText.text += "willDisplayVideo: " + location;
    }

    void VideoOk()
    {
        // Scene M1 never fetches menupause, so this guard keeps the call off the null field. The
        // static flag on MenuPausa is set before DuplicPremio runs.
        if (nomesce != "M1")
        {
            MenuPausa.anuncioretransmitido = true;
            menupause.DuplicPremio();
        }
    }

    // Video donde se elije.
    public void VerINUnit()
    {
        // Unlike VerINUnit2, this shows the default Unity Ads placement without checking anunoff.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void VerINUnit2()
    {
        if (anunoff == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
    }

    public void VerREVIUnit()
    {
        if (anunoff == 0)
        {
            if (Advertisement.IsReady())
            {
                // Only this Unity Ads path passes a callback, so only its outcome reaches
                // HandleAdResult.
                Advertisement.Show("rewardedVideo", new ShowOptions()
                {
                    resultCallback = HandleAdResult
                });
            }
        }
    }

    private void HandleAdResult(ShowResult result)
    {
        // Replaces infoText with =, unlike the Chartboost handlers that append; none of the three
        // outcomes calls VideoOk, so this path grants nothing.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("as finish");
                this.infoText.text = "as finish";
                break;
            case ShowResult.Skipped:
                Debug.Log("as closed");
                this.infoText.text = "as closed";
                break;
            case ShowResult.Failed:
                Debug.Log("as failed");
                this.infoText.text = "as failed";
                break;
        }
    }
}
