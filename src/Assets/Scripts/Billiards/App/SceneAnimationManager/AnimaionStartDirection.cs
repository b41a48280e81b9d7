/*
 * Side, left or right, from which a scene transition animation starts.
 */
namespace Assets.Scripts.Billiards.App.SceneAnimationManager
{
	public enum AnimaionStartDirection
	{
		LEFT,
		RIGHT
	}
}
