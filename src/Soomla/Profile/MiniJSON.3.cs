/*
 * Failure callback for a contacts fetch that carries only a message string.
 */
namespace Soomla.Profile {

	public delegate void ContactsFailed(string message);
}
