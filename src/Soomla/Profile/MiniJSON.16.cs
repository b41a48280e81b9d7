/*
 * Logout failure callback that carries one message string.
 */
namespace Soomla.Profile {

	public delegate void LogoutFailed(string message);
}
