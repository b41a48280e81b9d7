/*
 * States of the application's state machine, running from startup and asset loading through login,
 * game and table selection, matchmaking, connecting and play to results, plus training, tutorial
 * and fatal error states.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum AppStates
    {
        INITIALIZING,
        INITIALIZING_ASSETS_LOADER,
        LOADING_PREREQUISITES,
        PARALLEL_LOADING,
        EXTERNAL_INIT_MODE,
        LOGIN,
        GAME_SELECT,
        GAME_MODE_SELECT,
        TABLE_SELECT,
        CUP_TABLE_SELECT,
        PREPARE_TABLE_ASSETS,
        MATCHING_PLAYERS,
        MATCHING_CUP_PLAYERS,
        CONNECTING_TO_TABLE,
        PLAYING_GAME,
        GAME_RESULTS,
        FATAL_ERROR,
        TRAINING,
        TUTORIAL,
        LOADING_TABLE_ASSETS,
        MATCHING_FRIENDS
    }
}
