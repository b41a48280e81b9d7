/*
 * Supported rule sets; Billiard8 is 0 and so the default value, and Undefined is set to -1.
 */
namespace Assets.Scripts.Billiards.App.Models
{
	public enum GameTypes {
		Billiard8,
		Billiard8UK,
		Billiard9,
		Billiard14,
		Snooker,
		Sinuca,
		Undefined = -1,
	}
}
