// Stand-in for the maker's ads and analytics service, not the service itself: it shows no ad and
// sends nothing, but records what the game asked of it.
using System.Collections.Generic;
using UnityEngine;

public class RALNELOR
{
    public static RALNELOR Instance { get; } = new RALNELOR();

    public readonly List<string> Events = new List<string>();
    public bool CustomMoreFunShown;
    public string RateUsURL = "https://store.taldefen.example/pregnant-mommy";
    public string MoreFunURL = "https://store.taldefen.example/developer/taldefen";

    public void LogEvent(string eventName)
    {
        Events.Add(eventName);
        Debug.Log("event: " + eventName);
    }

    public void ShowCustomMoreFun()
    {
        CustomMoreFunShown = true;
    }

    public void HideCustomMoreFun()
    {
        CustomMoreFunShown = false;
    }

    public string ShowRateUs() => RateUsURL;

    public string ShowMoreFun() => MoreFunURL;
}

public class AdsCalling
{
    public static AdsCalling Instance { get; } = new AdsCalling();

    public int Interstitials, CrossPromotions;

    public void ShowInterstitial()
    {
        Interstitials++;
    }

    public void ShowCrossPromotion()
    {
        CrossPromotions++;
    }
}
