/*
 * Holds app configuration: a coins-to-gamechips multiplier of 10, the app name, an affiliate id,
 * and table, cup and XP-requirement lookups keyed by game type.
 */
using Assets.Scripts.Billiards.Modules.Lobby.GameConfig;
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.Models
{
    public class ConfigModel
    {
        public const int COINS_TO_GAMECHIPS_MULTIPLIER = 10;
        public string AppName = "PoolLivePRO-UnityMobile";
        public string AffiliateId = "YOUR_AFFILIATE_ID";
        public Dictionary<GameTypes, GameConfigData> TableConfigs;
        public Dictionary<GameTypes, GameConfigData> CupConfigs;
        public Dictionary<GameTypes, List<int>> TableXPRequired;

        public ConfigModel()
        {
            // All three dictionaries start empty, so lookups never meet a null dictionary unless
            // one of these public fields is reassigned.
            CupConfigs = new Dictionary<GameTypes, GameConfigData>();
            TableConfigs = new Dictionary<GameTypes, GameConfigData>();
            TableXPRequired = new Dictionary<GameTypes, List<int>>();
        }
    }
}
