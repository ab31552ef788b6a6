/*
 * Shows a FAN native ad in uGUI elements while this object is enabled. On enable it requests the
 * ad and registers this object and the call-to-action button for impressions and clicks. When the
 * ad loads, the texts are filled, image downloads start and the Canvas child NativeAdPlay is
 * activated. OnGUI then copies each downloaded sprite into its Image. If loading fails, HotAdPlay
 * replaces the native panel. On disable both panels are hidden and the ad is disposed.
 */
using UnityEngine;
using UnityEngine.UI;
using AudienceNetwork;

[RequireComponent(typeof(CanvasRenderer))]
[RequireComponent(typeof(RectTransform))]
public class NativeAdsPlay : MonoBehaviour
{
    private NativeAd nativeAd;
    /// <summary>
    /// Set only in the load callback, so OnGUI ignores the ad until its texts have been filled.
    /// </summary>
    bool NativeAdStatus = false;

    [Header("Text:")]
    public Text title;
    public Text socialContext;
    public Text status;
    [Header("Images:")]
    public Image coverImage;
    public Image iconImage;
    [Header("Buttons:")]
    public Text callToAction;
    public Button callToActionButton;
    [Header("Ad Choices:")]
    [SerializeField]
    private AdChoices adChoices;

    void OnDisable()
    {
        FAN_NativeAd_Hide();
    }

    void OnEnable()
    {
        FAN_NativeAd_Show();
    }

    void OnGUI()
    {
        // The images arrive through coroutines on later frames, so every GUI pass checks each one
        // again and assigns it once it is non-null.
        if (NativeAdStatus)
        {
            // Display the ad's cover image.
            if (nativeAd != null && nativeAd.CoverImage != null)
            {
                this.coverImage.sprite = nativeAd.CoverImage;
            }

            // Display the ad's icon image.
            if (nativeAd != null && nativeAd.IconImage != null)
            {
                this.iconImage.sprite = nativeAd.IconImage;
            }

            // Display the ad choices icon.
            if (nativeAd != null && nativeAd.AdChoicesImage != null)
            {
                this.adChoices.SetNativeAd(nativeAd);
            }
        }
    }

    public void FAN_NativeAd_Show()
    {
        var nativeAd = new NativeAd("YOUR_FAN_NATIVE_PLACEMENT_ID");
        this.nativeAd = nativeAd;
        nativeAd.RegisterGameObjectForImpression(
            this.gameObject,
            new Button[] { callToActionButton });

        nativeAd.NativeAdDidLoad = delegate ()
        {
            Debug.Log("Loading images...");
            // These coroutines have only started at this point. The images are still missing when
            // the next log line runs, and OnGUI picks them up later.
            StartCoroutine(nativeAd.LoadIconImage(nativeAd.IconImageURL));
            StartCoroutine(nativeAd.LoadCoverImage(nativeAd.CoverImageURL));
            StartCoroutine(nativeAd.LoadAdChoicesImage(nativeAd.AdChoicesImageURL));
            Debug.Log("Images loaded.");
            // Populate the Text for the ad asset.
            this.title.text = nativeAd.Title;
            this.socialContext.text = nativeAd.SocialContext;
            this.callToAction.text = nativeAd.CallToAction;
            NativeAdStatus = true;
            // Needs a root object named Canvas with a direct child NativeAdPlay. If either is
            // missing, Find returns null and the .gameObject access throws.
            GameObject.Find("Canvas").transform.Find("NativeAdPlay").gameObject.SetActive(true);

        };
        nativeAd.NativeAdDidFailWithError = delegate (string error)
        {
            // On failure the native panel is swapped for the HotAdPlay panel.
            GameObject.Find("Canvas").transform.Find("NativeAdPlay").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("HotAdPlay").gameObject.SetActive(true);
        };
        nativeAd.NativeAdWillLogImpression = delegate ()
        {
        };

        nativeAd.NativeAdDidClick = delegate ()
        {
        };

        nativeAd.LoadAd();
    }

    void FAN_NativeAd_Hide()
    {
        // Both panels are hidden on disable, whichever one was showing.
        GameObject.Find("Canvas").transform.Find("NativeAdPlay").gameObject.SetActive(false);

        GameObject.Find("Canvas").transform.Find("HotAdPlay").gameObject.SetActive(false);
        if (nativeAd)
            nativeAd.Dispose();
    }
}
