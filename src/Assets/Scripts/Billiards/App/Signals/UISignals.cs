/*
 * Declares UI signals for back buttons, settings, feedback, concede, table input and rankings.
 * Most carry no payload, while the feedback and ranking signals carry a FeedbackType or
 * RankingTypes value.
 */
using Assets.Scripts.Billiards.Modules.FeedbackWindow;
using Assets.Scripts.Billiards.Modules.Rankings.Models;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class BackButtonPressedSignal : Signal {}

	public class LobbyBackButtonActionSignal : Signal {}
	public class ShopBackButtonActionSignal : Signal {}
	public class SettingsButtonClickedSignal : Signal {}
	public class CloseSettingsSignal : Signal {}
	public class CloseAllWindowsSignal : Signal{}

	public class AndroidBackButtonClickedSignal : Signal {}

	/// <summary>
	/// Mutable holder passed by SetBackButtonStateSignal; interactable is false when it is left
	/// unset.
	/// </summary>
	public class ButtonStateVO
	{
		public bool interactable;
	}
	public class SetBackButtonStateSignal : Signal<ButtonStateVO> {}
	public class IndicateBackButtonSignal : Signal{} //sets back button highlight
    public class OpenFeedbackWindowSignal : Signal { }
    public class FeedbackWindowOpenedSignal : Signal { }
    public class FeedbackWindowClosedSignal : Signal { }
    public class ShowConcedeWindowSignal : Signal { }
    public class ConcedeConfirmedSignal : Signal { }
    public class DisableTableInputSignal : Signal { }
    public class EnableTableInputSignal : Signal { }
    public class SendFeedbackEmailSignal : Signal<FeedbackType> { }

    /// <summary>
    /// Generic, so each payload type T gives a distinct signal type.
    /// </summary>
    public class NewNotificationSignal<T> : Signal<T> { }

    public class GetRankingsSignal : Signal { }
    public class RankingsReadySignal : Signal { }
    public class ShowGlobalRankingsSignal : Signal { }
    public class ShowRankingTypeSignal : Signal<RankingTypes> { }
    public class RankingShownSignal : Signal<RankingTypes> { }
}
