/*
 * Platform enum for the Facebook SDK, in which the named platforms run from Android at one through
 * WebPlayer at four.
 */
namespace Facebook.Unity
{
    /// <summary>
    /// An enum representing the possible Facebook Unity Platforms that the game could run on.
    /// </summary>
    public enum FacebookUnityPlatform
    {
        // 0 is a possible variant of enum for deserialized inputs which failed to resolve to an appropriate enum name.
        Unknown,
        Android,
        IOS,
        WebGL,
        WebPlayer
    }
}
