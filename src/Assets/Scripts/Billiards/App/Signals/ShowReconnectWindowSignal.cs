/*
 * StrangeIoC signal that passes the reconnect window a string and a UnityAction callback.
 */
using UnityEngine.Events;

namespace Assets.Scripts.Billiards.App.Signals
{
    /* Shows reconnect window */
    public class ShowReconnectWindowSignal : strange.extensions.signal.impl.Signal<string, UnityAction>
    {
        public ShowReconnectWindowSignal() : base() { }
    }
}
