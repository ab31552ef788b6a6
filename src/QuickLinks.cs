/*
 * Button handlers for a menu panel. Each plays the shared button sound, except the scene switch.
 * It then does one of these: shares a promo text with an image through the Android share sheet,
 * opens a store page by URL, shows a sibling panel under the Canvas, hides its own object, or
 * loads another scene. The Chartboost handlers show an interstitial for a location if one is
 * cached. Otherwise they only request caching, so an ad appears on a later tap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AudienceNetwork;


public class QuickLinks : MonoBehaviour
{
    public static ButtonActionController Click;

    /// <summary>
    /// Set in the Inspector and sent as the picture in the share intent.
    /// </summary>
    public Texture2D sharePromoIMAGE;

    public void SharePROMO()
    {

        SoundManager.buttonAudioSource.Play();
        AndroidSocialGate.StartShareIntent("Send Game Link to Friend!",

                "Ludo Star 2018! \n - LUDO: 2-3-4 Player \n - SNAKE & LADDERS: 1-8 Player \n - OFFLINE. No Internet Required.\n - FREE.\n\n* Download LINK: \nhttps://play.google.com/store/apps/details?id=best.Free.Ludo.Classic.Game.LudoStars2018  \n\n* YouTube PROMO:\nhttps://youtu.be/EXAMPLE0000 \n\n* More Free Games:\nhttps://play.google.com/store/apps/developer?id=Example+Games \n\nRATE, SHARE & COMMENT.!!",
                sharePromoIMAGE, string.Empty);
    }


    public void RateNOW()
    {
        SoundManager.buttonAudioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=best.Free.Ludo.Classic.Game.LudoStars2018");
    }



    public void RateApp()
    {
        SoundManager.buttonAudioSource.Play();
        // Needs an active object named Canvas with a child at QuickLinks/RateApp. If either is
        // missing, Find returns null and the chained call throws.
        GameObject.Find("Canvas").transform.Find("QuickLinks/RateApp").gameObject.SetActive(true);
    }

    public void MoreApp()
    {
        SoundManager.buttonAudioSource.Play();
        // Uses the same lookup rule as RateApp, with the path QuickLinks/MoreApp.
        GameObject.Find("Canvas").transform.Find("QuickLinks/MoreApp").gameObject.SetActive(true);
    }

    public void CloseMenu()
    {
        SoundManager.buttonAudioSource.Play();
        // Hides the object this script sits on, not a found panel.
        gameObject.SetActive(false);
    }





    public void SnakeMenu()
    {
        // Loads the scene by name, so it must be in the build's scene list. This handler plays no
        // button sound.
        SceneManager.LoadScene("00_Snake_MainMenu");
    }


    public void MoreAds_Link1(Button button)
    {
        SoundManager.buttonAudioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=best.Candy.Match3.Puzzle.Game.Sweet.Candy.Star");
    }

    public void MoreAds_Link2(Button button)
    {
        SoundManager.buttonAudioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=best.Fruit.Slice3D.Free");
    }

    public void MoreAds_Link3(Button button)
    {
        SoundManager.buttonAudioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=best.Endless.Runner.Game.Subway.Surf.Ninja.Run.Surfer");
    }





    bool IsInterstisialsAdReady;
    private AudienceNetwork.AdView adView;
    private AdPosition currentAdViewPosition;



    //1
    public void CB_CALL_Default()
    {
        // If an ad is cached it is shown now. Otherwise one is requested for this location, and
        // the next call can show it.
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
        else
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }

    //2
    public void CB_CALL_TryHotGame()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.TryHotGame))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.TryHotGame);
        }
        else
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.TryHotGame);
        }
    }

    //3
    public void CB_CALL_TrendingGame()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.TrendingGame))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.TrendingGame);
        }
        else
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.TrendingGame);
        }
    }

    //4
    public void CB_CALL_HotGamePromos()
    {
        // Follows the same show-or-cache rule as the other three locations.
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HotGamePromos))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HotGamePromos);
        }
        else
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HotGamePromos);
        }
    }


}
