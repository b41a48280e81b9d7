/*
 * Parameterless StrangeIoC signal asking listeners to hide the settings view.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class HideSettingsSignal : strange.extensions.signal.impl.Signal
    {
        public HideSettingsSignal() : base() { }
    }
}
