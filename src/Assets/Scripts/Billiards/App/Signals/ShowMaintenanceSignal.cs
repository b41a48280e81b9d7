/*
 * StrangeIoC signal carrying JSON data and an Action callback to its listeners.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShowMaintenanceSignal : strange.extensions.signal.impl.Signal<JSON, System.Action>
    {
        public ShowMaintenanceSignal() : base() { }
    }
}
