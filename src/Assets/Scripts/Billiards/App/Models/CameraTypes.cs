/*
 * Camera roles, one for the shop view and one for the profile view.
 */
namespace Assets.Scripts.Billiards.App.Models
{
	public enum CameraTypes
	{
		SHOP_CAMERA,
		PROFILE_CAMERA
	}
}
