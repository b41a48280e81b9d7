/*
 * Directions a lobby animation can move: left, right, up or down.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby.Animations
{
	public enum AnimationDirection
	{
		LEFT,
		RIGHT,
		UP,
		DOWN
	}
}
