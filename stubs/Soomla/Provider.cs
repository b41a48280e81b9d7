// Stands in for Soomla Profile's Provider: the social networks one can sign in with.
namespace Soomla.Profile
{
    public enum Provider
    {
        FACEBOOK,
        GOOGLE
    }
}
