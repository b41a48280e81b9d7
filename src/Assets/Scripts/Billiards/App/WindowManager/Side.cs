/*
 * Four sides, left, top, right and bottom, used for placing windows.
 */
namespace Assets.Scripts.Billiards.App.WindowManager
{
    public enum Side
    {
        LEFT,
        TOP,
        RIGHT,
        BOTTOM
    }
}
