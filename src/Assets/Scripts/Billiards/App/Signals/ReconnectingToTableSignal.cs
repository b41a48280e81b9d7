/*
 * StrangeIoC signal carrying a ReconnectToTableVO while a table reconnect is under way.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ReconnectingToTableSignal : strange.extensions.signal.impl.Signal<ReconnectToTableVO>
    {
        public ReconnectingToTableSignal() : base() { }
    }
}
