// Stand-in for the Chartboost Unity SDK, not its code: the members that src/ calls, caching
// interstitials from AdInventory and printing what the SDK would show.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        public static readonly CBLocation TryHotGame = new CBLocation("TryHotGame");
        public static readonly CBLocation TrendingGame = new CBLocation("TrendingGame");
        public static readonly CBLocation HotGamePromos = new CBLocation("HotGamePromos");

        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly Dictionary<CBLocation, string> cached = new Dictionary<CBLocation, string>();
        static readonly HashSet<CBLocation> caching = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            if (cached.ContainsKey(location) || !caching.Add(location))
                return;
            string ad = AdInventory.Take(location.ToString());
            AdInventory.Later(() =>
            {
                caching.Remove(location);
                if (ad != null)
                    cached[location] = ad;
            });
        }

        public static bool hasInterstitial(CBLocation location) => cached.ContainsKey(location);

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location, out string ad))
                Debug.Log($"Chartboost interstitial at {location} shows: {ad}");
        }
    }
}
