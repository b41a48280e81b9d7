/*
 * An empty marker interface with no members to implement.
 */
namespace Assets.Scripts
{
    public interface IForceInject
    {
    }
}
