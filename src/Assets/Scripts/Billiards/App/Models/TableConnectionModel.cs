/*
 * Holds what is known about the table being joined: match type, game type, location, table config,
 * whether it is a reconnect and the tournament round. It also keeps the opponent's user ID,
 * nickname, country, XP and avatar texture.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.Modules.Lobby.GameConfig;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models
{
    public class TableConnectionModel
    {
        public MatchTypes MatchType { get; set; }

        public bool Reconnect { get; set; }

        public int OpponentUserID { get; set; }

        public string Location { get; set; }

        public RealGameTypes GameType { get; set; }

        public TableConfigData TableConfig { get; set; }

        public Texture2D OpponentAvatarTexture { get; set; }

        public int OpponentXp { get; set; }

        public string OpponentCountry { get; set; }

        public string OpponentNick { get; set; }

        public int TournamentRound { get; set; }
    }
}
