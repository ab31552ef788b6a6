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

    /// <summary>What AdView, InterstitialAd and NativeAd share: one load from the inventory, and disposal.</summary>
    public abstract class FanAd
    {
        protected readonly string placementId;
        bool loaded, disposed;

        protected FanAd(string placementId)
        {
            this.placementId = placementId;
        }

        // Takes an ad for the placement and hands it over on a later frame, unless disposed by then.
        protected void Load(Action<string> failed, Action<string> ready)
        {
            string ad = AdInventory.Take(placementId);
            AdInventory.Later(() =>
            {
                if (disposed)
                    return;
                if (ad == null)
                {
                    failed("No fill");
                    return;
                }
                loaded = true;
                ready(ad);
            });
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (loaded)
                Debug.Log(this + " removed");
        }

        public static implicit operator bool(FanAd ad) => ad != null;
    }

    public class AdView : FanAd
    {
        readonly AdSize size;
        string position;
        public Action<string> AdViewDidFailWithError;

        public AdView(string placementId, AdSize size) : base(placementId)
        {
            this.size = size;
        }

        // Results are handed over on AdInventory's own object, so the view needs nothing from it.
        public void Register(GameObject gameObject) { }

        public void Show(AdPosition position) => this.position = position.ToString();

        public void Show(double y) => position = "y " + y;

        public void LoadAd() =>
            Load(error => AdViewDidFailWithError?.Invoke(error), ad => Debug.Log($"{this} shows at {position}: {ad}"));

        public override string ToString() => $"FAN {size} {placementId}";
    }

    public class InterstitialAd : FanAd
    {
        string loadedAd;
        public Action InterstitialAdDidLoad;

        public InterstitialAd(string placementId) : base(placementId) { }

        public void Register(GameObject gameObject) { }

        public void LoadAd() => Load(error => { }, ad =>
        {
            loadedAd = ad;
            InterstitialAdDidLoad?.Invoke();
        });

        public bool Show()
        {
            if (loadedAd == null)
                return false;
            Debug.Log($"{this} shows: {loadedAd}");
            loadedAd = null;
            return true;
        }

        public override string ToString() => $"FAN interstitial {placementId}";
    }

    public class NativeAd : FanAd
    {
        public Action NativeAdDidLoad, NativeAdWillLogImpression, NativeAdDidClick;
        public Action<string> NativeAdDidFailWithError;
        public string Title, SocialContext, CallToAction, IconImageURL, CoverImageURL, AdChoicesImageURL;
        public Sprite IconImage, CoverImage, AdChoicesImage;

        public NativeAd(string placementId) : base(placementId) { }

        public void RegisterGameObjectForImpression(GameObject gameObject, Button[] clickableButtons) { }

        // A stocked native ad reads "title|social context|call to action".
        public void LoadAd() => Load(error => NativeAdDidFailWithError?.Invoke(error), ad =>
        {
            var parts = (ad + "||").Split('|');
            Title = parts[0];
            SocialContext = parts[1];
            CallToAction = parts[2];
            IconImageURL = placementId + "/icon.png";
            CoverImageURL = placementId + "/cover.png";
            AdChoicesImageURL = placementId + "/adchoices.png";
            Debug.Log($"{this} loads: {ad}");
            NativeAdDidLoad?.Invoke();
        });

        public IEnumerator LoadIconImage(string url) => LoadImage(url, sprite => IconImage = sprite);

        public IEnumerator LoadCoverImage(string url) => LoadImage(url, sprite => CoverImage = sprite);

        public IEnumerator LoadAdChoicesImage(string url) => LoadImage(url, sprite => AdChoicesImage = sprite);

        // The image is a blank placeholder named after its URL, ready a frame later.
        static IEnumerator LoadImage(string url, Action<Sprite> loaded)
        {
            yield return null;
            loaded(new Sprite { name = url });
        }

        public override string ToString() => "FAN native ad " + placementId;
    }

    /// <summary>The AdChoices icon of a native ad, shown in the Image on its own object.</summary>
    public class AdChoices : MonoBehaviour
    {
        public void SetNativeAd(NativeAd nativeAd) => GetComponent<Image>().sprite = nativeAd.AdChoicesImage;
    }
}
