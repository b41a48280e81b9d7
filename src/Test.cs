/*
 * Instantiates the scratch-card window prefab, injects it, shows it as a shop window, then
 * requests a scratch card.
 */
using Assets.Scripts.Billiards.App.Services.Item;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Common.Helpers;
using strange.extensions.injector.api;
using UnityEngine;

public class Test: strange.extensions.mediation.impl.EventView
{
    [Inject]
    public ShowWindowSignal ShowWindowSignal { get; set; }

    [Inject]
    public IInjector Injector { get; set; }

    [Inject]
    public IItemService ItemService { get; set; }

    public void OnClick()
    {
        string path = "Prefabs/Scratch/ScratchCardsWindow";
        // Resources.Load returns null if nothing is at this path, and Instantiate then throws.
        var prefab = Resources.Load<GameObject>(path);
        var content = Instantiate(prefab);
        // Injection runs before dispatch, so the window's sub-prefabs already have their
        // dependencies when shown.
        GameObjectHelper.InjectAndSpawnSubPrefabs(content, Injector);
        ShowWindowSignal.Dispatch(new WindowContentVO(content, true, Window.SHOP, false));

        ItemService.GetScratchCard();
    }
}
