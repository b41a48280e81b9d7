/*
 * Callback that delivers a UserProfile, with the same signature as UserProfileSuccess.
 */
namespace Soomla.Profile {

	public delegate void GetUserProfileSuccess(UserProfile userProfile);
}
