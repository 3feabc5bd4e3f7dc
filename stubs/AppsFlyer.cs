// Stands in for the AppsFlyer plugin (global class AppsFlyer) the game calls. A plain stand-in written from the game's
// calls; the real service is not on this machine. Each call logs what it was given (stderr).
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("AppsFlyer.setAppsFlyerKey " + key);
    }

    public static void setAppID(string appleAppId)
    {
        Debug.Log("AppsFlyer.setAppID " + appleAppId);
    }

    public static void init(string devKey, string callbackObject)
    {
        Debug.Log("AppsFlyer.init " + devKey + " " + callbackObject);
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Debug.Log("AppsFlyer.trackRichEvent " + eventName + " " + string.Join(", ", eventValues));
    }
}
