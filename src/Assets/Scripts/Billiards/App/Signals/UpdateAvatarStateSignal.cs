/*
 * StrangeIoC signal carrying one bool that sets the avatar's state.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class UpdateAvatarStateSignal : strange.extensions.signal.impl.Signal<bool>
    {
        public UpdateAvatarStateSignal() : base() { }
    }
}
