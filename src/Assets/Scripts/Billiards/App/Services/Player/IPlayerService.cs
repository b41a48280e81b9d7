/*
 * Player data requests to the server: loading game state, config, profile and games info, starting
 * a session, saving social info and settings, fetching friend rankings, subscribing to a
 * tournament, loading the daily bonus and collecting the progressive bonus.
 */
using Assets.Scripts.Billiards.App.Models;


namespace Assets.Scripts.Billiards.App.Services.Player
{
	public interface IPlayerService
	{
		void LoadGamestate();

		void LoadConfig();

		void LoadGameState(int playerID, string gameType);

		void LoadPlayerProfile(int playerID);

		void StartSession();

		void SetSocialInfo(string nick, string imgUrl, string country, string uid);

		void LoadGamesInfo();

		void SetSettings(bool musicEnabled, bool soundEnabled, bool chatEnabled, bool autoReconnect);

		void GetFriendRankings();

		void SubscribeToTournament(string nick, string imgUrl, string country, int configId, int tableId, string gameId);

		void LoadDailyBonus();

		void CollectProgressiveBonus();
	}
}
