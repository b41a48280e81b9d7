/*
 * Analytics result of a reconnection, either connected or not connected.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum ReconnectionStatus
    {
        Connected,
        Not_Connected
    }
}
