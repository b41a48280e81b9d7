// Stands in for Soomla Profile's SocialPageData<T>: one page of a social query's results.
namespace Soomla.Profile
{
    public class SocialPageData<T>
    {
    }
}
