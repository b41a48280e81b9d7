/*
 * Modal button styles: three colours and a button that goes to the shop.
 */
namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public enum ModalButtonOption
    {
        BLUE,
        GREEN,
        RED,
        GO_TO_SHOP
    }
}
