/*
 * Payload-free app signals for logout, multitouch, profile, loading and shop-parsing events; only
 * GamesInfoResultSignal carries data, which is a string.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class LogoutRequestedSignal : Signal {}
	public class LoggedOutFromSgsSignal : Signal {}
    public class DisableMultitouchSignal : Signal { }
    public class EnableMultitouchSignal : Signal { }
    public class ProfileContentChange : Signal { }
    public class LoadingStartedSignal : Signal { }
    public class LoadingFinishedSignal : Signal { }
    public class ShopItemsParsedSignal : Signal { }
    public class GamesInfoResultSignal : Signal<string> { }
}
