/*
 * Layout direction choice, horizontal or vertical, for modal window content.
 */
namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public enum Axis
    {
        HORIZONTAL,
        VERTICAL
    }
}
