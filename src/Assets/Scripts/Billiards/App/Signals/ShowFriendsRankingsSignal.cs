/*
 * Parameterless StrangeIoC signal asking listeners to show the friends rankings.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShowFriendsRankingsSignal : strange.extensions.signal.impl.Signal
    {
        public ShowFriendsRankingsSignal() : base() { }
    }
}
