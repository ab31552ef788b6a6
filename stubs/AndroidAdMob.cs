// Stand-in for the Android plugin that brings AdMob and Android's share sheet to Unity, not its
// code: the members that src/ calls, serving ads from AdInventory and printing what the plugin
// would show or share.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    public static class Singleton<T> where T : class, new()
    {
        static T instance;

        public static T Instance => instance ??= new T();
    }
}

public class AndroidAdMobController
{
    string unitId;
    string loadedAd;
    public event Action OnInterstitialLoaded = delegate { };
    public event Action OnInterstitialOpened = delegate { };

    public void SetInterstisialsUnitID(string unitId) => this.unitId = unitId;

    public void LoadInterstitialAd() => Load(false);

    public void StartInterstitialAd() => Load(true);

    void Load(bool showWhenLoaded)
    {
        string ad = AdInventory.Take(unitId);
        if (ad == null)
            return;
        AdInventory.Later(() =>
        {
            loadedAd = ad;
            OnInterstitialLoaded();
            if (showWhenLoaded)
                ShowInterstitialAd();
        });
    }

    public void ShowInterstitialAd()
    {
        if (loadedAd == null)
            return;
        // Unlike the plugin, which opens the interstitial full screen, this stub only logs it and
        // raises OnInterstitialOpened.
        Debug.Log($"AdMob interstitial {unitId} shows: {loadedAd}");
        loadedAd = null;
        OnInterstitialOpened();
    }
}

public enum GADBannerSize { SMART_BANNER }

public class AndroidAdMob
{
    public static AndroidAdMob Client { get; } = new AndroidAdMob();

    string unitId;
    int lastBannerId;
    readonly Dictionary<int, GoogleMobileAdBanner> banners = new Dictionary<int, GoogleMobileAdBanner>();

    public void Init(string adUnitId) => unitId = adUnitId;

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        var banner = new GoogleMobileAdBanner(++lastBannerId, $"AdMob {size} banner {lastBannerId} ({unitId}) at {anchor}", unitId);
        banners[banner.id] = banner;
        return banner;
    }

    public void DestroyBanner(int id)
    {
        if (banners.Remove(id, out var banner))
            banner.Destroy();
    }
}

public class GoogleMobileAdBanner
{
    public readonly int id;
    readonly string description;
    string ad;
    bool hidden;

    // Loads an ad for the unit and shows it once loaded, unless hidden or destroyed by then.
    internal GoogleMobileAdBanner(int id, string description, string unitId)
    {
        this.id = id;
        this.description = description;
        string taken = AdInventory.Take(unitId);
        AdInventory.Later(() =>
        {
            ad = taken;
            if (ad != null && !hidden)
                Debug.Log($"{description} shows: {ad}");
        });
    }

    public void Show()
    {
        if (ad != null && hidden)
            Debug.Log($"{description} shows: {ad}");
        hidden = false;
    }

    public void Hide()
    {
        if (ad != null && !hidden)
            Debug.Log($"{description} hidden");
        hidden = true;
    }

    internal void Destroy()
    {
        if (ad != null && !hidden)
            Debug.Log($"{description} removed");
        hidden = true;
    }
}

public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
    {
        // This stub opens no share sheet and only logs the caption, message and image, where the
        // plugin hands them to Android's share chooser.
        Debug.Log($"share sheet \"{caption}\" for apps matching \"{packageNamePattern}\", image {texture.name} ({texture.width}x{texture.height}):\n{message}");
    }
}
