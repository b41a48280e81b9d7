/*
 * StrangeIoC signal carrying one bool that sets the level display's state.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class UpdateLevelStateSignal : strange.extensions.signal.impl.Signal<bool>
    {
        public UpdateLevelStateSignal() : base() { }
    }
}
