/*
 * Passes the two constants to the AppsFlyer SDK as dev key and app ID, then reports an app launch.
 */
namespace Assets.Scripts.Billiards.App.Helpers
{
    public class AppsFlyerService
    {
        public const string DevKey = "YOUR_DEV_KEY";
        public const string AppID = "YOUR_APP_ID";

        public void InitializeAppsFlyer()
        {
            AppsFlyer.setAppsFlyerKey(DevKey);
            AppsFlyer.setAppID(AppID);
            AppsFlyer.trackAppLaunch();
        }
    }
}
