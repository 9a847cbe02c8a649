// Stand-in for the publisher's ads and cross-promo SDK (GBNHZinit, its start object in the first
// scene) and its interstitial ads (GBNHZshow). No ad server is here: the load ends with no ad data,
// and an ad is only printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GBNHZinit : MonoBehaviour
{
    static readonly List<Action<bool>> listeners = new List<Action<bool>>();
    static bool loaded;

    public static void AddOnLoadListener(Action<bool> listener)
    {
        listeners.Add(listener);
        if (loaded) listener(false);
    }

    public static void RemoveOnLoadListener(Action<bool> listener) { listeners.Remove(listener); }

    /// <summary> The address a server would give; none is here. </summary>
    public static string privacyPolicyUrl = "";

    public static string GetPrivacyPolicyUrl() { return privacyPolicyUrl; }

    void Awake() { loaded = false; }

    /// <summary> The load ends on the first frame after the scene has started, after every Start. </summary>
    void Update()
    {
        if (loaded) return;
        loaded = true;
        LANRIDORCloud.OnLoadEnded();
        foreach (var listener in listeners.ToArray()) listener(false);
    }
}

public class GBNHZshow
{
    public static GBNHZshow Instance { get; } = new GBNHZshow();

    public void Show(string placement) { Debug.Log("Ad: interstitial for " + placement); }
}
