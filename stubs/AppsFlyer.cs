// Stand-in for the AppsFlyer Unity SDK: keeps the key and app id it is given and counts the tracked launches.
public static class AppsFlyer
{
    public static string AppsFlyerKey { get; private set; }
    public static string AppID { get; private set; }
    public static int LaunchesTracked { get; private set; }

    static AppsFlyer()
    {
        UnityEngine.FrameLoop.OnReset += () => { AppsFlyerKey = null; AppID = null; LaunchesTracked = 0; };
    }

    public static void setAppsFlyerKey(string key)
    {
        AppsFlyerKey = key;
    }

    public static void setAppID(string appId)
    {
        AppID = appId;
    }

    public static void trackAppLaunch()
    {
        LaunchesTracked++;
    }
}
