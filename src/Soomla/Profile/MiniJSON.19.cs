/*
 * Parameterless callback for a cancelled social action.
 */
namespace Soomla.Profile {

	public delegate void SocialActionCancel();
}
