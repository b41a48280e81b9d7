/*
 * Declares signals for config and state results, purchases, currency balances and cue selection.
 * Some carry raw strings and some parsed JSON. The purchase-related ones pair an item with the
 * PurchasePlaces value that VirtualPaymentService lowercases into client_data.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.Shop.Models;
using strange.extensions.signal.impl;


namespace Assets.Scripts.Billiards.App.Signals
{
	public class GameConfigResultSignal : Signal<JSON> {}
	public class GameStateResultSignal : Signal<string> {}
    public class ConfirmBuyInGameItemSignal : Signal<string, PurchasePlaces> { }
    public class ParsePlayerInfoSignal : Signal<JSON> { }
    public class ScratchCardsPurchasedSignal : Signal<string> { }

    public class ParsePlayerProfileSignal : Signal<JSON> { }
    public class TricksPurchasedSignal : Signal<string> { }
    /// <summary>
    /// Pairs the shop item with the place where the purchase started.
    /// </summary>
    public class StartPaymentSignal : Signal<ShopItemBaseVO, PurchasePlaces> { }

    //balance
    public class GamechipsCountChangedSignal : Signal<long> { }
    /// <summary>
    /// Balance counts use long, so large totals fit without int overflow.
    /// </summary>
    public class GoldCountChangedSignal : Signal<long> { }
    public class PowerUpsCountChangedSignal : Signal<long> { }
    public class ScratchCardsCountChangedSignal : Signal<long> { }


    //tablecues
    public class CueItemSelectedSignal : Signal<ShopCueItemVO, PurchasePlaces> { }
    /// <summary>
    /// Takes only a cue id string, unlike the two cue signals around it, which carry the full
    /// ShopCueItemVO.
    /// </summary>
    public class ActivateCueSignal : Signal<string> { }
    public class CuePurchaseAttemptSignal : Signal<ShopCueItemVO, PurchasePlaces> { }

    public class PlayerInfoUpdatedSignal : Signal { }
    public class SelectedCueUpdatedSignal : Signal<Assets.Scripts.Billiards.Modules.Shop.ValueObjects.ActiveCuesVO> { }
    public class BoughtCueUpdatedSignal : Signal<Assets.Scripts.Billiards.Modules.Shop.ValueObjects.ActiveCuesVO> { }

    public class GoldPurchasedSignal : Signal<string> { }
    public class GamechipsPurchasedSignal : Signal<string> { }


}
