/*
 * Maps integer keys to table configuration records, starting as an empty dictionary.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.Modules.Lobby.GameConfig
{
    public class GameConfigData
    {
        public Dictionary<int, TableConfigData> TableConfigs = new Dictionary<int, TableConfigData>();
    }
}
