/*
 * Failure callback for a user profile fetch that carries message text.
 */
namespace Soomla.Profile {

	public delegate void GetUserProfileFailed(string message);
}
