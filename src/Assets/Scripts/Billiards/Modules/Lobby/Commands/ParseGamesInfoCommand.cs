/*
 * Parses the injected JSON message into GamesInfoModel, replacing seven integer-to-integer
 * dictionaries: four come from top-level game nodes and three from the "cup" node under
 * "tournaments". Execute reads each node by name and hands it to ParsePlayers, which turns every
 * key and value into an integer.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Models;
using strange.extensions.command.impl;

namespace Assets.Scripts.Billiards.Modules.Lobby.Commands
{
    public class ParseGamesInfoCommand : Command
    {
        [Inject]
        public string MessageParams { get; set; }

        [Inject]
        public GamesInfoModel GamesInfoModel { get; set; }

        public override void Execute()
        {
            var data = JSON.Create(MessageParams);
            var tournaments = data["tournaments"];
            // The cup node is read only for pool8, pool8uk and snooker, so nine-ball gets no
            // tournament dictionary from this message.
            var tournamentsCup = tournaments["cup"];
            GamesInfoModel.eightBallPlayers = ParsePlayers(data["pool8"]);
            GamesInfoModel.blackBallPlayers = ParsePlayers(data["pool8uk"]);
            GamesInfoModel.snookerPlayers = ParsePlayers(data["snooker"]);
            GamesInfoModel.nineBallPlayers = ParsePlayers(data["pool9"]);
            GamesInfoModel.eightBallTournamentPlayers = ParsePlayers(tournamentsCup["pool8"]);
            GamesInfoModel.blackBallTournamentPlayers = ParsePlayers(tournamentsCup["pool8uk"]);
            GamesInfoModel.snookerTournametPlayers = ParsePlayers(tournamentsCup["snooker"]);
        }


        /// <summary>
        /// Each JSON key is parsed with int.Parse and its value's n is cast to int, so {"1": 120,
        /// "5": 40} gives {1:120, 5:40}. A non-numeric key throws FormatException, and two keys
        /// that parse to the same number, such as "1" and "01", make Add throw.
        /// </summary>
        private Dictionary<int, int> ParsePlayers(JSON json)
        {
            var result = new Dictionary<int, int>();
            foreach (string node in json.keys)
            {
                result.Add(int.Parse(node), (int) json[node].n);
            }

            return result;
        }
    }
}
