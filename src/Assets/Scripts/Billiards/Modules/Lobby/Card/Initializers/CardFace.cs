/*
 * Card sides with explicit values: front is 0 and back is 1.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby.Card.Initializers
{
	public enum CardFace
	{
		FRONTFACE = 0,
		BACKFACE = 1
	}
}
