/*
 * Analytics ways a win happened: regular play, surrender or disconnect.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum WinTypes
    {
        Regular,
        Surrender,
        Disconnect
    }
}
