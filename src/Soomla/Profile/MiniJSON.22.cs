/*
 * Generic callback that receives one SocialPageData page of any item type.
 */
namespace Soomla.Profile {

	public delegate void SocialPageDataSuccess<T>(SocialPageData<T> pageData);
}
