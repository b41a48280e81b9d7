/*
 * User profile failure callback that carries one message string.
 */
namespace Soomla.Profile {

	public delegate void UserProfileFailed(string message);
}
