/*
 * Analytics markers for when a game starts and when it ends.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum GameStages
    {
        Started,
        Ended
    }
}
