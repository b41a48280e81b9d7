/*
 * Marks components that DynamicBinder.AutoBind registers under their own concrete type.
 */
namespace Assets.Scripts.Common.Helpers
{
    public interface IBindable
    {
    }
}
