/*
 * Player currency and item counts: scratch cards, power-ups, gamechips and gold, each a
 * NotifiableValue starting at 0.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class PlayerInventoryModel
    {
        public NotifiableValue<long> ScratchCards = new NotifiableValue<long>(0);
        public NotifiableValue<long> PowerUps = new NotifiableValue<long>(0);
        public NotifiableValue<long> Gamechips = new NotifiableValue<long>(0);
        public NotifiableValue<long> Gold = new NotifiableValue<long>(0);
    }
}
