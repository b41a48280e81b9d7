/*
 * Named triggers for the application's state machine, each standing for an event that moves the
 * app between states: starting the loaders, logging in and out, choosing games, modes and tables,
 * matching players or friends, starting, ending, cancelling or aborting play, playing again,
 * training, the tutorial and fatal errors.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum AppTransitions
    {
        BACK_TO_MAIN,
        CONNECT_TO_SERVER,
        INITIALIZE_ASSETS_LOADER,
        LOAD_PREREQUISITES,
        START_PARALLEL_LOADER,
        INITIALIZE_SOCIAL,
        LOAD_GAMESTATE,
        HANDLE_INIT_MODE,
        START_APPLICATION,
        GO_TO_LOBBY,
        SELECT_GAME,
        REFRESH,
        SELECT_GAME_MODE,
        SELECT_CUP_MODE,
        SELECT_GAME_LOBBY_MODE,
        CHECK_ASSETS,
        PROCEED_TO_MATCHING,
        PROCEED_TO_MATCHING_CUP,
        GO_BACK,
        BEGIN_PLAY,
        END_PLAY,
        CANCEL_PLAY,
        CANCEL_CUP_PLAY,
        CONNECT_TO_TABLE,
        PLAY_AGAIN,
        FINISH_PLAY,
        FATAL_ERROR_OCCURED,
        BEGIN_TRAINING,
        BACK_TO_CUP,
        START_TUTORIAL,
        ABORT_GAME,
        LOGOUT,
        PROCEED_TO_MATCHING_FRIENDS
    }
}
