/*
 * Analytics match categories: tournament, regular and challenge games.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum MatchTypes
    {
        Tournament,
        Regular,
        Challenge
    }
}
