/*
 * Signal carrying a login status and a string; RootContext forwards each dispatch to analytics.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Analytics.Signals
{
    public class LoginStatusSignal : Signal<LoginStatuses, string> { }
}
