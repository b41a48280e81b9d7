/*
 * Keeps the coin bonus countdown by storing the remaining seconds and the Time.time when they were
 * set, and computing the current value on each read.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class PlayerGameplayModel
    {
        private long coinBonusTimeRemaining;
        private float coinBonusTimeSet;

        // Counts down by the whole seconds since it was set.
        public long CoinBonusTimeRemaining
        {
            // Set to 60 at Time.time 10, a read at 25.9 truncates 15.9 elapsed to 15 and gives 45;
            // from Time.time 70 on, Math.Max holds it at 0.
            get { return Math.Max(0, coinBonusTimeRemaining - (long)(Time.time - coinBonusTimeSet)); }
            set
            {
                coinBonusTimeRemaining = value;
                coinBonusTimeSet = Time.time;
            }
        }
    }
}
