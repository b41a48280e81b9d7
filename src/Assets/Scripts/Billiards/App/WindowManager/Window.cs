/*
 * Identifiers for the app's windows, with NONE for no window and OTHER for any window not listed
 * by name.
 */
namespace Assets.Scripts.Billiards.App.WindowManager
{
    public enum Window
    {
        SHOP,
        PLAYER_PROFILE,
        RESULT_SCREEN,
        FEEDBACK_WINDOW,
        NONE,
        MODAL,
        RANKINGS,
        WINNER_SCREEN,
        UPDATE_WINDOW,
        ERROR_WINDOW,
        OTHER
    }
}
