/*
 * Social action failure callback that carries one message string.
 */
namespace Soomla.Profile {

	public delegate void SocialActionFailed(string message);
}
