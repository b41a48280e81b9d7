/*
 * Connects the gold counter's bonus animation to the injected gold bonus signal by returning that
 * signal from the overridden property the base class reads.
 */
using Assets.Scripts.Billiards.App.Signals;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Shop.TopBar.Counters
{
	public class GoldTopbarIcon : CounterAnimationIcon
	{
		[Inject]
		public GoldBonusAnimationSignal GoldBonusAnimationSignal { get; set; }


		protected override Signal<BonusAnimationSignalVO> StartCounterBonusAnimationSignal
		{
			get { return GoldBonusAnimationSignal; }
		}


	}
}
