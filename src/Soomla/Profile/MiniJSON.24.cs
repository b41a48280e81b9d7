/*
 * Callback that receives a UserProfile, with the same signature as GetUserProfileSuccess.
 */
namespace Soomla.Profile {

	public delegate void UserProfileSuccess(UserProfile userProfile);
}
