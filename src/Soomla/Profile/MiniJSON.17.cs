/*
 * Parameterless logout success callback that carries no data.
 */
namespace Soomla.Profile {

	public delegate void LogoutSuccess();
}
