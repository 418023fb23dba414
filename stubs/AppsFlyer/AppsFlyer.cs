// Stand-in for the AppsFlyer Unity plugin's global static `AppsFlyer` class (the legacy v4 API the
// project calls). Nothing is sent anywhere: every call and every event is printed as one line
// "[AppsFlyer] ...", an event as "[AppsFlyer] name {k=v, ...}".
using System;
using System.Collections.Generic;
using System.Linq;

public static class AppsFlyer
{
    public static void setCustomerUserID(string id) => Print("setCustomerUserID " + id);

    public static void setIsDebug(bool shouldEnable) => Print("setIsDebug " + shouldEnable);

    public static void setAppID(string appleAppId) => Print("setAppID " + appleAppId);

    public static void setAppsFlyerKey(string key) => Print("setAppsFlyerKey " + key);

    public static void init(string devKey) => Print("init " + devKey);

    public static void trackAppLaunch() => Print("trackAppLaunch");

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        var values = eventValues == null ? "" : string.Join(", ", eventValues.Select(p => p.Key + "=" + p.Value));
        Print(eventName + " {" + values + "}");
    }

    private static void Print(string text) => Console.Out.WriteLine("[AppsFlyer] " + text);
}
