/*
 * Two screen size classes, BIG as zero and SMALL as one.
 */
namespace Assets.Scripts.Common.Helpers
{
	public enum ScreenClassification {
		BIG,
		SMALL
	}
}
