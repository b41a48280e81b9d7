/*
 * Failure callback for an app request that receives only a message string.
 */
namespace Soomla.Profile {

	public delegate void AppRequestFailed(string message);
}
