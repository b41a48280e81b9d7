/*
 * Declares an empty model class with no fields, properties or methods.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Multiplayer.PlayerAvatar.PlayerInformation
{
    public class PlayerInformationModel
    {
    }
}
