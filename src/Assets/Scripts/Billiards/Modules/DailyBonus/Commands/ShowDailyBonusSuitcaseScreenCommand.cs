/*
 * Loads the suitcase screen prefab from Resources, instantiates it with its sub-prefabs given the
 * injector, and asks the window manager to show it through ShowWindowSignal.
 */
namespace Assets.Scripts.Billiards.Modules.DailyBonus.Commands
{
	using Assets.Scripts.Billiards.App.WindowManager;
	using Assets.Scripts.Common.Helpers;
	using strange.extensions.command.impl;
	using UnityEngine;

	public class ShowDailyBonusSuitcaseScreenCommand : Command
	{
		[Inject]
		public strange.extensions.injector.api.IInjector Injector{ get; set; }

		[Inject]
		public ShowWindowSignal ShowWindowSignal{ get; set; }

		public override void Execute ()
		{
			GameObject instance = GameObjectHelper.InstantiateWithSubPrefabs ((GameObject)Resources.Load ("Prefabs/DailyBonus/DailyBonusSuitcaseScreen"), Injector);
			// The ticket screen command builds its WindowContentVO with these same arguments.
			ShowWindowSignal.Dispatch (new WindowContentVO (instance, true, Window.OTHER, true));
		}
	}
}
