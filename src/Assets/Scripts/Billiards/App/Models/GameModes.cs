/*
 * Whether the player is in a regular game, in training, or in neither.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum GameModes
    {
        None,
        Game,
        Training
    }
}
