/*
 * Ways a player can be logged in, with NONE for no login.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public enum LoginTypes
    {
        NONE,
        FAKE,
        FACEBOOK,
        GOOGLE,
        GUEST
    }
}
