/*
 * Holds the data needed to rejoin a table in read-only fields: location, opponent, game type,
 * table id and match type. Also declares a signal that carries an int and a chat message string.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Models;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class ReconnectToTableVO
	{
		public readonly string locationId;
		public readonly int opponentId;
		public readonly GameTypes gameType;
		public readonly int tableID;
		public readonly MatchTypes matchType;

		public ReconnectToTableVO(string locationId, int opponentId, GameTypes gameType, int tableID, MatchTypes matchType)
		{
			this.locationId = locationId;
			this.opponentId = opponentId;
			this.gameType = gameType;
			this.tableID = tableID;
			this.matchType = matchType;
		}
	}

	public class DisplayChatMessage : Signal<int, string> {}
}
