/*
 * Stores player counts per stake for each game type, separately for regular tables and
 * tournaments, and answers total or single-stake queries. Every query goes through GetPlayers,
 * which picks the dictionary for a game type. The RealGameTypes overloads first convert to
 * GameTypes and then reuse the same path.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Billiards.App.Helpers;

namespace Assets.Scripts.Billiards.App.Models
{
    public class GamesInfoModel
    {
        /// <summary>
        /// Each dictionary maps a stake ID to the number of players at that stake.
        /// </summary>
        public Dictionary<int, int> eightBallPlayers = new Dictionary<int, int>();
        public Dictionary<int, int> blackBallPlayers = new Dictionary<int, int>();
        public Dictionary<int, int> snookerPlayers = new Dictionary<int, int>();
        public Dictionary<int, int> nineBallPlayers = new Dictionary<int, int>();
        public Dictionary<int, int> eightBallTournamentPlayers = new Dictionary<int, int>();
        public Dictionary<int, int> blackBallTournamentPlayers = new Dictionary<int, int>();
        public Dictionary<int, int> snookerTournametPlayers = new Dictionary<int, int>();

        public int GetAllPlayersFor(GameTypes gameType)
        {
            // Sums every stake, so eightBallPlayers holding {1: 10, 2: 5} gives 15 for Billiard8;
            // an empty dictionary sums to 0.
            return GetPlayers(gameType, false).Values.Sum();
        }

        public int GetAllPlayersFor(RealGameTypes gameType)
        {
            return GetAllPlayersFor(gameType.ConvertToGameType());
        }

        public int GetAllTournamentPlayersFor(GameTypes gameType)
        {
            return GetPlayers(gameType, true).Values.Sum();
        }

        public int GetAllTournamentPlayersFor(RealGameTypes gameType)
        {
            return GetAllTournamentPlayersFor(gameType.ConvertToGameType());
        }

        public int GetPlayersFor(GameTypes gameType, int stakeId)
        {
            int players;
            // TryGetValue leaves players at 0 when the stake ID is absent, so an unknown stake
            // reads as 0 rather than throwing.
            GetPlayers(gameType, false).TryGetValue(stakeId, out players);
            return players;
        }

        public int GetTournametnPlayersFor(GameTypes gameType, int stakeId)
        {
            int players;
            GetPlayers(gameType, true).TryGetValue(stakeId, out players);
            return players;
        }

        private Dictionary<int, int> GetPlayers(GameTypes gameType, bool tournament)
        {
            switch (gameType)
            {
                case GameTypes.Billiard8: return tournament ? eightBallTournamentPlayers : eightBallPlayers;
                case GameTypes.Billiard8UK: return tournament ? blackBallTournamentPlayers : blackBallPlayers;
                case GameTypes.Snooker: return tournament ? snookerTournametPlayers : snookerPlayers;
                // Billiard9 has no tournament dictionary; a fresh empty one makes its tournament
                // queries return 0.
                case GameTypes.Billiard9: return tournament ? new Dictionary<int, int>() : nineBallPlayers;
            }
            // Any other game type also gets a new empty dictionary, so every query for it returns
            // 0.
            return new Dictionary<int, int>();
        }
    }
}
