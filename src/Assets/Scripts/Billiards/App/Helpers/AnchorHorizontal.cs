/*
 * Horizontal anchoring choices for placing an element: left, center or right.
 */
namespace Assets.Scripts.Billiards.App.Helpers
{
	public enum AnchorHorizontal
	{
		LEFT,
		CENTER,
		RIGHT
	}
}
