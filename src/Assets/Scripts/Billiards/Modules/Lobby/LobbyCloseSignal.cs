/*
 * Parameterless StrangeIoC signal, so its listeners receive no arguments.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Lobby
{
    public class LobbyCloseSignal : Signal
    {
        public LobbyCloseSignal() : base() { }
    }
}
