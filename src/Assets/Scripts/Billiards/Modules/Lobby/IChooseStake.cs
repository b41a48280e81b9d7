/*
 * Lobby element that holds the chosen stake ID.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby
{
	public interface IChooseStake
	{
		int StakeID { get; set; }
	}
}
