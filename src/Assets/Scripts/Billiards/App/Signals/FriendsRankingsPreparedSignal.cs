/*
 * Parameterless StrangeIoC signal dispatched when friends rankings are ready to show.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class FriendsRankingsPreparedSignal : strange.extensions.signal.impl.Signal
    {
        public FriendsRankingsPreparedSignal() : base() { }
    }
}
