/*
 * Login failure callback that carries one message string.
 */
namespace Soomla.Profile {

	public delegate void LoginFailed(string message);
}
