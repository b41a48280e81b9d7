/*
 * Failure callback for a feed fetch that carries one message string.
 */
namespace Soomla.Profile {

	public delegate void FeedFailed(string message);
}
