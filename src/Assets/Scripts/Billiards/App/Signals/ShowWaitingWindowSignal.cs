namespace Assets.Scripts.Billiards.App.Signals
{
    /* Shows waiting modal window. Use string parameter for waiting text to see
     */
    public class ShowWaitingWindowSignal : strange.extensions.signal.impl.Signal<string>
    {
        public ShowWaitingWindowSignal() : base() { }
    }
}
