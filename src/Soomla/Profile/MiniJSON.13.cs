/*
 * Parameterless callback raised when a login is cancelled.
 */
namespace Soomla.Profile {
	public delegate void LoginCancelled();
}
