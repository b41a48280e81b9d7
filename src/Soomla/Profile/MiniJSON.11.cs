/*
 * Invite failure callback that takes a single message string.
 */
namespace Soomla.Profile {

	public delegate void InviteFailed(string message);
}
