/*
 * Plain data pair of an integer prize and an integer cost.
 */
namespace Assets.Scripts.Billiards.Modules.Lobby.GameConfig
{
    public class TableConfigData
    {
        public int RealPrize;
        public int RealCost;
    }
}
