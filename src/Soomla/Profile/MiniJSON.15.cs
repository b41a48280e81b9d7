/*
 * Parameterless login success callback to which no user data is passed.
 */
namespace Soomla.Profile {

	public delegate void LoginSuccess();
}
