/*
 * Contacts callback that delivers one SocialPageData page of UserProfile entries.
 */
namespace Soomla.Profile {

	public delegate void ContactsSuccess(SocialPageData<UserProfile> contactsData);
}
