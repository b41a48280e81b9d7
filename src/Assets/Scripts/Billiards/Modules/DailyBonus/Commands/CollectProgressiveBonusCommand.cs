/*
 * Strange command whose only step asks the injected player service to collect the progressive
 * bonus.
 */
using Assets.Scripts.Billiards.App.Services.Player;
using strange.extensions.command.impl;

namespace Assets.Scripts.Billiards.Modules.DailyBonus.Commands
{
    public class CollectProgressiveBonusCommand : Command
    {
        [Inject]
        public IPlayerService PlayerService { get; set; }

        public override void Execute()
        {
            PlayerService.CollectProgressiveBonus();
        }
    }
}
