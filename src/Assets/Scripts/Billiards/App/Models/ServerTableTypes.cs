/*
 * Server table kinds; None is -1, so OneOnOne is 0 and is the default value.
 */
namespace Assets.Scripts.Billiards.App.Models
{
	public enum ServerTableTypes
	{
		None = -1,
		OneOnOne,
		Tournament,
		Challenge
	}
}
