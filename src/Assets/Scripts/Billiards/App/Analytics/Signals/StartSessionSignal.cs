/*
 * Declares three signals: a parameterless one that starts the session, one that carries matching
 * progress, and one that carries an int.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Analytics.Signals
{
    public class StartSessionSignal : Signal { }

    public class MatchingProgressSignal : Signal<MatchingProgress> { }

    public class PlayerLevelUpSignal : Signal<int> { }
}
