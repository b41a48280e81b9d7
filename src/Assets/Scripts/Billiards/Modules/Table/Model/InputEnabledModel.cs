/*
 * Empty model class with no members.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class InputEnabledModel
    {
    }
}
