/*
 * Shows the warmup bonus in the snooker bonus window. The window's controller gets the player's
 * first-match prize formatted as gamechips, the gamechips counter animation signal, the warmup
 * collect signal, and the warmup title and description text IDs. The window is then dispatched
 * through ShowWindowSignal.
 */
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.Modules.Lobby.BonusWindow;
using Assets.Scripts.Common.Helpers;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine;

public class ShowWarmupBonusCommand : Command
{
    [Inject]
    public IInjector Injector { get; set; }

    [Inject]
    public ShowWindowSignal ShowWindowSignal { get; set; }
    
    [Inject]
    public PlayerGamestateModel PlayerGamestateModel { get; set; }

    [Inject]
    public GamechipsBonusAnimationSignal GamechipsBonusAnimationSignal { get; set; }

    [Inject]
    public CollectWarmupBonusSignal CollectWarmupBonusSignal { get; set; }

    public override void Execute()
    {
        var prefab = (GameObject) Resources.Load("Prefabs/Windows/Bonus/SnookerBonusWindow");
        var windowObject = GameObjectHelper.InstantiateWithSubPrefabs(prefab, Injector);
        
        BonusWindowController bonusWindowController = windowObject.GetComponent<BonusWindowController>();
        // There is no check on the prize value, so a zero prize still opens the window.
        bonusWindowController.SetAwardValue(GamechipsHelpers.RealGamechipsWithFormat(PlayerGamestateModel.ExtrasModel.FirstMatchPrize));
        bonusWindowController.StartCounterBonusAnimationSignal = GamechipsBonusAnimationSignal;
        bonusWindowController.CollectBonusSignal = CollectWarmupBonusSignal;
        bonusWindowController.SetTitleIds("IDS_WARMUP_BONUS_TITLE");
        bonusWindowController.SetDescriptionIds("IDS_KEEP_ON_PLAYING");
        // false makes the window show gamechips rather than gold as its currency.
        bonusWindowController.SetUseGoldCurrency(false);

        ShowWindowSignal.Dispatch(new WindowContentVO(windowObject, true, Window.OTHER, true));
    }
}
