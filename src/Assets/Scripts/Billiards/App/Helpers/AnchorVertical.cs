/*
 * Vertical anchoring choices for placing an element: top, center or bottom.
 */
namespace Assets.Scripts.Billiards.App.Helpers
{
	public enum AnchorVertical
	{
		TOP,
		CENTER,
		BOTTOM
	}
}
