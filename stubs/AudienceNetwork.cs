// Stand-in for Facebook Audience Network's Unity SDK, not its code: the members that src/ calls,
// serving ads from AdInventory and printing what the SDK would show.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AudienceNetwork
{
    public enum AdSize { BANNER_HEIGHT_50, RECTANGLE_HEIGHT_250 }

    public enum AdPosition { CUSTOM, BOTTOM }

    public class AdView
    {
        readonly string placementId;
        readonly AdSize size;
        string position;
        bool shown, disposed;
        public Action<string> AdViewDidFailWithError;

        public AdView(string placementId, AdSize size)
        {
            this.placementId = placementId;
            this.size = size;
        }

        // Results are handed over on AdInventory's own object, so the view needs nothing from it.
        public void Register(GameObject gameObject) { }

        public void Show(AdPosition position) => this.position = position.ToString();

        public void Show(double y) => position = "y " + y;

        public void LoadAd()
        {
            string ad = AdInventory.Take(placementId);
            AdInventory.Later(() =>
            {
                if (disposed)
                    return;
                if (ad == null)
                {
                    AdViewDidFailWithError?.Invoke("No fill");
                    return;
                }
                shown = true;
                Debug.Log($"FAN {size} {placementId} shows at {position}: {ad}");
            });
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (shown)
                Debug.Log($"FAN {size} {placementId} removed");
        }

        public static implicit operator bool(AdView adView) => adView != null;
    }

    public class InterstitialAd
    {
        readonly string placementId;
        string loadedAd;
        public Action InterstitialAdDidLoad;

        public InterstitialAd(string placementId)
        {
            this.placementId = placementId;
        }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            string ad = AdInventory.Take(placementId);
            if (ad != null)
                AdInventory.Later(() =>
                {
                    loadedAd = ad;
                    InterstitialAdDidLoad?.Invoke();
                });
        }

        public bool Show()
        {
            if (loadedAd == null)
                return false;
            Debug.Log($"FAN interstitial {placementId} shows: {loadedAd}");
            loadedAd = null;
            return true;
        }
    }

    public class NativeAd
    {
        readonly string placementId;
        bool loaded, disposed;
        public Action NativeAdDidLoad, NativeAdWillLogImpression, NativeAdDidClick;
        public Action<string> NativeAdDidFailWithError;
        public string Title, SocialContext, CallToAction, IconImageURL, CoverImageURL, AdChoicesImageURL;
        public Sprite IconImage, CoverImage, AdChoicesImage;

        public NativeAd(string placementId)
        {
            this.placementId = placementId;
        }

        public void RegisterGameObjectForImpression(GameObject gameObject, Button[] clickableButtons) { }

        // A stocked native ad reads "title|social context|call to action".
        public void LoadAd()
        {
            string ad = AdInventory.Take(placementId);
            AdInventory.Later(() =>
            {
                if (disposed)
                    return;
                if (ad == null)
                {
                    NativeAdDidFailWithError?.Invoke("No fill");
                    return;
                }
                var parts = (ad + "||").Split('|');
                Title = parts[0];
                SocialContext = parts[1];
                CallToAction = parts[2];
                IconImageURL = placementId + "/icon.png";
                CoverImageURL = placementId + "/cover.png";
                AdChoicesImageURL = placementId + "/adchoices.png";
                loaded = true;
                Debug.Log($"FAN native ad {placementId} loads: {ad}");
                NativeAdDidLoad?.Invoke();
            });
        }

        public IEnumerator LoadIconImage(string url) => LoadImage(url, sprite => IconImage = sprite);

        public IEnumerator LoadCoverImage(string url) => LoadImage(url, sprite => CoverImage = sprite);

        public IEnumerator LoadAdChoicesImage(string url) => LoadImage(url, sprite => AdChoicesImage = sprite);

        // The image is a blank placeholder named after its URL, ready a frame later.
        static IEnumerator LoadImage(string url, Action<Sprite> loaded)
        {
            yield return null;
            loaded(new Sprite { name = url });
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (loaded)
                Debug.Log($"FAN native ad {placementId} disposed");
        }

        public static implicit operator bool(NativeAd nativeAd) => nativeAd != null;
    }

    /// <summary>The AdChoices icon of a native ad, shown in the Image on its own object.</summary>
    public class AdChoices : MonoBehaviour
    {
        public void SetNativeAd(NativeAd nativeAd) => GetComponent<Image>().sprite = nativeAd.AdChoicesImage;
    }
}
