/*
 * Analytics values for a game's outcome, won or lost.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum GameResults
    {
        Won,
        Lost
    }
}
