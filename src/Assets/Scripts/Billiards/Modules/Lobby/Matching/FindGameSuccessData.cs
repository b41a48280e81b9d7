/*
 * Empty data class with no fields or behaviour.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby.Matching
{
    public class FindGameSuccessData
    {
    }
}
