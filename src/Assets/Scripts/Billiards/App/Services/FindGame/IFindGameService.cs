/*
 * Starts a search for a game by its ID, and leaves that search.
 */
namespace Assets.Scripts.Billiards.App.Services.FindGame
{
	public interface IFindGameService
	{
		void FindGame(string gameId);

		void FindGameExit();
	}
}
