/*
 * Shows the daily bonus ticket screen when the progressive bonus feature is available. It then
 * sets WindowAlreadyShown, so later runs return early for as long as that flag stays set.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Commands
{
	using Assets.Scripts.Billiards.App.Models;
	using Assets.Scripts.Billiards.App.WindowManager;
	using Assets.Scripts.Billiards.Modules.DailyBonus.Models;
	using Assets.Scripts.Common.Helpers;
	using strange.extensions.command.impl;
	using UnityEngine;

	public class ShowDailyBonusTicketScreenCommand : Command
	{
		[Inject]
		public strange.extensions.injector.api.IInjector Injector{ get; set; }

		[Inject]
		public FeaturesAvailabilityModel FeaturesAvailabilityModel{ get; set; }

		[Inject]
		public DailyBonusModel DailyBonusModel{ get; set; }

		[Inject]
		public ShowWindowSignal ShowWindowSignal{ get; set; }

		public override void Execute ()
		{
			// Either condition skips the whole command, so no prefab is loaded and no window
			// signal is sent.
			if (!FeaturesAvailabilityModel.IsFeatureAvailable (FeatureType.PROGRESSIVE_BONUS) || DailyBonusModel.WindowAlreadyShown)
				return;

			GameObject instance = GameObjectHelper.InstantiateWithSubPrefabs ((GameObject)Resources.Load ("Prefabs/DailyBonus/DailyBonusTicketScreen"), Injector);
			WindowContentVO windowContentVO = new WindowContentVO (instance, true, Window.OTHER, true);
			ShowWindowSignal.Dispatch (windowContentVO);
			// The flag is set only after the dispatch, so a run that returns early leaves it
			// unchanged.
			DailyBonusModel.WindowAlreadyShown = true;
		}
	}
}
