/*
 * Extension methods that translate between the GameTypes enum, its short string ids, display names
 * and the RealGameTypes enum. GetTypeString and GetTypeEnum are inverses for the six named types.
 * Each falls back to string.Empty or Undefined on anything else, so an unknown id becomes
 * Undefined rather than throwing. GetNiceName reuses GetTypeString for types without a special
 * label. The two enum conversions are not symmetric.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Models;

namespace Assets.Scripts.Billiards.App.Helpers
{
    static class GameTypesHelper
    {
        public static string GetTypeString(this GameTypes type)
        {
            switch (type)
            {
                case GameTypes.Billiard8: return "pool8";
                case GameTypes.Billiard8UK: return "pool8uk";
                case GameTypes.Billiard9: return "pool9";
                case GameTypes.Billiard14: return "pool14";
                case GameTypes.Snooker: return "snooker";
                case GameTypes.Sinuca: return "sinuca";
            }
            // Undefined, or any other unlisted value, yields an empty string, and GetNiceName
            // passes that on unchanged.
            return string.Empty;
        }

        public static string GetNiceName(this GameTypes type)
        {
            switch (type)
            {
                case GameTypes.Billiard8: return "pool 8";
                case GameTypes.Billiard8UK: return "blackball";
                case GameTypes.Billiard9: return "pool 9";
            }
            // Billiard14, Snooker and Sinuca fall through to here, so their display name is the id
            // itself, for example "snooker".
            return type.GetTypeString();
        }

        public static GameTypes GetTypeEnum(this string type)
        {
            switch (type)
            {
                case "pool8": return GameTypes.Billiard8;
                case "pool8uk": return GameTypes.Billiard8UK;
                case "pool9": return GameTypes.Billiard9;
                case "pool14": return GameTypes.Billiard14;
                case "snooker": return GameTypes.Snooker;
                case "sinuca": return GameTypes.Sinuca;
            }
            // Matching is exact and case-sensitive, so "Pool8" or a null string gives Undefined.
            return GameTypes.Undefined;
        }

        public static GameTypes ConvertToGameType(this RealGameTypes type)
        {
            switch (type)
            {
                case RealGameTypes.Billiard8: return GameTypes.Billiard8;
                case RealGameTypes.Billiard8UK: return GameTypes.Billiard8UK;
                case RealGameTypes.Billiard9: return GameTypes.Billiard9;
                case RealGameTypes.Billiard14: return GameTypes.Billiard14;
                case RealGameTypes.Snooker: return GameTypes.Snooker;
                // Both snooker variants collapse into one GameTypes value, so
                // ConvertToRealGameType cannot give back SnookerExpert.
                case RealGameTypes.SnookerExpert: return GameTypes.Snooker;
                case RealGameTypes.Sinuca: return GameTypes.Sinuca;
            }
            return GameTypes.Undefined;
        }
        
        public static RealGameTypes ConvertToRealGameType(this GameTypes type)
        {
            switch (type)
            {
                case GameTypes.Billiard8: return RealGameTypes.Billiard8;
                case GameTypes.Billiard8UK: return RealGameTypes.Billiard8UK;
                case GameTypes.Billiard9: return RealGameTypes.Billiard9;
                case GameTypes.Billiard14: return RealGameTypes.Billiard14;
                case GameTypes.Snooker: return RealGameTypes.Snooker;
                case GameTypes.Sinuca: return RealGameTypes.Sinuca;
            }
            return RealGameTypes.Undefined;
        }
    }
}
