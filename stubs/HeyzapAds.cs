// Stand-in for the Heyzap ads SDK: no ad network here, so a shown interstitial is a printed line.
using System;
using System.Collections.Generic;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 1;

    public static void start(string publisherId, int flags) { }
}

public static class HZInterstitialAd
{
    static readonly HashSet<string> fetched = new HashSet<string>();

    public static void fetch(string tag)
    {
        fetched.Add(tag);
    }

    // A fetched interstitial is shown once.
    public static void show(string tag)
    {
        if (fetched.Remove(tag))
        {
            Console.WriteLine("Heyzap interstitial shown: " + tag);
        }
    }
}
