// Part of the ad network stand-ins (Audience Network, AdMob, Chartboost), not any network's code:
// the one in-memory inventory that the host stocks, keyed by FAN placement id, AdMob unit id or
// Chartboost location name, and the object that hands load results over on a later frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdInventory : MonoBehaviour
{
    static readonly Dictionary<string, Queue<string>> stock = new Dictionary<string, Queue<string>>();
    static AdInventory courier;

    public static void Stock(string key, string ad)
    {
        if (!stock.TryGetValue(key, out var ads))
            stock[key] = ads = new Queue<string>();
        ads.Enqueue(ad);
    }

    /// <summary>Takes one ad for the key, or null ("No fill") when it has none.</summary>
    public static string Take(string key) =>
        stock.TryGetValue(key, out var ads) && ads.Count > 0 ? ads.Dequeue() : null;

    public static void Later(Action result)
    {
        if (courier == null)
            courier = new GameObject("AdInventory").AddComponent<AdInventory>();
        courier.StartCoroutine(NextFrame(result));
    }

    static IEnumerator NextFrame(Action result)
    {
        yield return null;
        result();
    }
}
