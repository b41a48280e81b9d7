/*
 * Analytics identifiers for tracked buttons, from table controls to shop and settings.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum ButtonID
    {
        Reset,
        Undo,
        Play,
        Forward,
        Shop,
        Settings
    }
}
