/*
 * Builds a profile from a JSON object: user id, nick, country and, for each key under games, the
 * xp stored against that key's game type.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile
{
  public class PlayerProfileModel
  {
    public int UserID;

    public string Nick;

    public string Country;

    public Dictionary<GameTypes, GameStatisticsModel> gamesStatistics = new Dictionary<GameTypes, GameStatisticsModel>();

    public PlayerProfileModel(JSON json)
    {
      // The numeric .n value is cast to int, which drops any fractional part.
      this.UserID = (int)json["user_id"].n;
      this.Nick = json["nick"].str;
      this.Country = json["country"].str;
      var games = json["games"];
      foreach (var game in games.keys)
      {
        // Keys are converted with GetTypeEnum, so if two keys map to the same type, the later one
        // overwrites the earlier.
        this.gamesStatistics[game.GetTypeEnum()] = new GameStatisticsModel { Xp = (int)games[game]["xp"].n };
      }
    }
  }
}
