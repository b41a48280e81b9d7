/*
 * Extra options for a modal button: opening a shop, or not closing the window on click.
 */
namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public enum AdditionalButtonOption
    {
        GO_TO_GAMECHIPS_SHOP,
        GO_TO_GOLD_SHOP,
        GO_TO_LOBBY_SHOP,
        DISABLE_CLOSE_ON_CLICK
    }
}
