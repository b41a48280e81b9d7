/*
 * StrangeIoC signal carrying one string, the language to switch to.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ChangeLanguageSignal : strange.extensions.signal.impl.Signal<string>
    {
        public ChangeLanguageSignal() : base() { }
    }
}
