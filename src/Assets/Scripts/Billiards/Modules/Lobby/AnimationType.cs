/*
 * Lobby animation kinds for an element appearing or disappearing.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby
{
	internal enum AnimationType
	{
		APPEARIANCE,
		DISAPPEARIANCE
	}
}
