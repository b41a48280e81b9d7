/*
 * Shows the gold award for connecting Facebook in the snooker bonus window, but only when the
 * configured mobile migration gold prize is positive. The window's controller is given the prize
 * text, the gold counter animation signal and the Facebook collect signal. The window is then
 * handed over through ShowWindowSignal.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.Modules.Lobby.BonusWindow;
using Assets.Scripts.Common.Helpers;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Commands
{
    public class ShowFacebookAwardWindowCommand : Command
    {
        [Inject]
        public IInjector Injector { get; set; }

        [Inject]
        public ShowWindowSignal ShowWindowSignal { get; set; }

        [Inject]
        public BonusConfigModel BonusConfigModel { get; set; }

        [Inject]
        public GoldBonusAnimationSignal GoldBonusAnimationSignal { get; set; }

        [Inject]
        public CollectFacebookAwardBonusSignal CollectFacebookAwardBonusSignal { get; set; }

        public override void Execute()
        {
            // A zero or negative prize shows nothing and dispatches no signal.
            if (BonusConfigModel.MobileMigrationGoldPrize <= 0)
            {
                return;
            }

            var prefab = (GameObject) Resources.Load("Prefabs/Windows/Bonus/SnookerBonusWindow");
            var windowObject = GameObjectHelper.InstantiateWithSubPrefabs(prefab, Injector);

            // The controller is configured right after instantiation, and the window is dispatched
            // only at the end, so it is shown already filled in.
            BonusWindowController bonusWindowController = windowObject.GetComponent<BonusWindowController>();
            bonusWindowController.SetAwardValue(BonusConfigModel.MobileMigrationGoldPrize.ToString());
            // Both signals are only stored on the controller; this command never dispatches them
            // itself.
            bonusWindowController.StartCounterBonusAnimationSignal = GoldBonusAnimationSignal;
            bonusWindowController.CollectBonusSignal = CollectFacebookAwardBonusSignal;
            bonusWindowController.SetTitleIds("IDS_AMAZING");
            bonusWindowController.SetDescriptionIds("IDS_FACEBOOK_CONNECTED");
            // true makes the window show gold as its currency, while the warmup bonus window
            // passes false.
            bonusWindowController.SetUseGoldCurrency(true);
            
            ShowWindowSignal.Dispatch(new WindowContentVO(windowObject, true, Window.OTHER, true));
        }
    }
}
