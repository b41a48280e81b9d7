/*
 * StrangeIoC signal whose payload is the whole list of daily-bonus rewards collected in one
 * dispatch.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class ProgressiveBonusCollectedSignal : Signal<List<IDailyBonusReward>>
    {
        public ProgressiveBonusCollectedSignal() : base() { }
    }
}
