/*
 * StrangeIoC signal carrying a ReconnectToTableVO that requests a reconnect attempt.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class TryReconnectToTableSignal : strange.extensions.signal.impl.Signal<ReconnectToTableVO>
    {
        public TryReconnectToTableSignal() : base() { }
    }
}
