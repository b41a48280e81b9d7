/*
 * Parameterless social action success callback with no result data.
 */
namespace Soomla.Profile {

	public delegate void SocialActionSuccess();
}
