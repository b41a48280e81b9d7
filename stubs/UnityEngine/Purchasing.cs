// Stand-in for Unity's engine API: the Unity IAP types (UnityEngine.Purchasing, its MiniJSON) and UnityEngine.SocialPlatforms; no store, nothing is paid.
namespace UnityEngine.Purchasing
{
    public interface IStoreController { }
    public interface IExtensionProvider { }
    public class Product { }
}

namespace UnityEngine.Purchasing.MiniJSON
{
    public static class Json { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
