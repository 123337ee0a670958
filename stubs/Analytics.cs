// Stand-in for the AppsFlyer and AppMetrica SDKs: each event is printed on one line with its
// parameters instead of being sent.
using System;
using System.Collections.Generic;
using System.Linq;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key) { }

    public static void setAppID(string appId) { }

    public static void init(string key, string callbackObject = null) { }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Console.WriteLine("AppsFlyer " + eventName + " " + string.Join(", ", eventValues.Select(p => p.Key + "=" + p.Value)));
    }
}

public class AppMetrica
{
    public static AppMetrica Instance { get; } = new AppMetrica();

    public void ReportEvent(string message, Dictionary<string, object> parameters)
    {
        Console.WriteLine("AppMetrica " + message + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
    }
}
