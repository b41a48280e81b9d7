/*
 * Analytics categories naming which bonus kind an event is about.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum BonusTypes
    {
        Scratch,
        Jackpot,
        Half_Hour,
        First_Fb_Login
    }
}
