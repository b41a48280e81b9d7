// Stands in for the Facebook SDK's IFacebookCallbackHandler: the SDK's native callback receiver.
namespace Facebook.Unity
{
    public interface IFacebookCallbackHandler
    {
    }
}
