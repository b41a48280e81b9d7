/*
 * Parameterless callback for a cancelled invite that carries no data.
 */
namespace Soomla.Profile {

	public delegate void InviteCancelled();
}
