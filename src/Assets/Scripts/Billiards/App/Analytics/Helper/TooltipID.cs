/*
 * Analytics identifiers for the tooltips on the shop and settings buttons.
 */
namespace Assets.Scripts.Billiards.App.Analytics.Helper
{
    public enum TooltipID
    {
        Shop_Button,
        Start_Tutorial_Settings_Button
    }
}
