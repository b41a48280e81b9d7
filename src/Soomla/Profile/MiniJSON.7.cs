/*
 * Feed callback that delivers one SocialPageData page of string items.
 */
namespace Soomla.Profile {

	public delegate void FeedSuccess(SocialPageData<string> feedData);
}
