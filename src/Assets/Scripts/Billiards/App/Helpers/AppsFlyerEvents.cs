/*
 * Event name constants for AppsFlyer, one for completed registration and one for purchase.
 */
namespace Assets.Scripts.Billiards.App.Helpers
{
    public static class AppsFlyerEvents
    {
        public const string AF_COMPLETE_REGISTRATION = "af_complete_registration";
        public const string AF_PURCHASE = "af_purchase";
    }
}
