// Stand-in for the ad network: shows no ads. Records each request in asked; a rewarded video
// counts as watched at once and calls back.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ads
{
    public static Ads ads = new Ads();
    public readonly List<string> asked = new List<string>();

    public void showAdMobInterstitialOnly()
    {
        Record("interstitial");
    }

    public void showRewardedVideo(Action onWatched)
    {
        Record("rewarded video");
        onWatched();
    }

    private void Record(string request)
    {
        asked.Add(request);
        Debug.Log("[ads] " + request);
    }
}
