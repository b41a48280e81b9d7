/*
 * Declares the signals for incoming server messages. Nearly all of them carry the raw message text
 * as a string and leave parsing to their listeners. VirtualPaymentService registers four of them
 * for buy_item, buy_cue, scratch_cards_purchased and tricks_purchased.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
	//==== Incoming Messages ======

	public class OnLoadConfigMessageSignal : Signal<string> {}

	/// <summary>
	/// String payloads let each listener choose how to parse its message, and the signal type alone
	/// tells which message arrived.
	/// </summary>
	public class OnLoadGamestateMessageSignal : Signal<string> {}

    public class OnGetPlayerProfileSignal : Signal<string> {}

    //Service Messages
    public class OnFindGameMessageSignal : Signal<string> {}

    public class OnGameCanceledMessageSignal : Signal<string> {}

    /// <summary>
    /// Registered under buy_item in VirtualPaymentService.InitHandlers.
    /// </summary>
    public class OnBuyItemMessageSignal : Signal<string> {}

    public class OnScratchCardsPurchasedMessageSignal : Signal<string> {}

    public class OnTricksPurchasedMessageSignal : Signal<string> {}

    public class OnBuyCueMessageSignal : Signal<string> {}

    public class OnSelectCueMessageSignal : Signal<string> {}

    public class OnGoldPurchasedMessageSignal : Signal<string> {}

    public class OnGamechipsPurchasedMessageSignal : Signal<string> {}

	//GAMESTATE
	public class OnGameEndedSignal : Signal<string> {}

    public class OnTrickUsed : Signal<string> { }

	public class OnGamestateGameResultsSignal : Signal<string> { }

	public class OnSetSocialInfoMessageSignal : Signal<string> {}

    /// <summary>
    /// Carries an already parsed JSON object rather than raw text.
    /// </summary>
    public class ParseSocialFriendsSignal : Signal<JSON> { }

    public class OnOnlineFriendsSignal : Signal<string> {}

    public class OnFriendsTotalWinnigsSignal : Signal<string> {}

    public class OnLoadGamesInfoMessageSignal : Signal<string> {}

    public class OnInviteOponentMessageSignal : Signal<string> {}
    
    public class OnSubscribeToTournamentSignal : Signal<string> {}

    public class OnGetRankingsSignal : Signal<string> {}
    
    public class OnCancelInviteMessageSignal : Signal<string> {}
  
    public class OnAcceptInviteMessageSignal : Signal<string> {}

	public class OnChallengeMessageSignal : Signal<string> {}
    
    public class BonusCoinsClaimResponseSignal : Signal<string> {}
    
    public class RewardMobileMigrationSignal : Signal<string> {}
    
    public class WarmupBonusCollectedSignal : Signal<string> {}
    
    public class OnAchievementsGrantedMessageSignal : Signal<string> {}
    
    public class OnChangeLanguageMessageSignal : Signal<string> {}
    
    public class OnWarmupBonusGrantedSignal : Signal<string> {}
    
    public class OnGetScratchSignal : Signal<string> {}

    public class OnScratchcardAwardedResponseSignal : Signal<string> {}

    public class OnScratchcardChargedResponseSignal : Signal<string> {}
    
    public class OnGetProgressiveBonusSignal : Signal<string> {}

    /// <summary>
    /// The only signal here without a payload; OnCollectProgressiveBonusSignal below carries a
    /// string instead.
    /// </summary>
    public class CollectProgressiveBonusSignal : Signal {}

    public class OnCollectProgressiveBonusSignal : Signal<string> {}
}
