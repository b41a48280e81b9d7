/*
 * Parameterless StrangeIoC signal, so its listeners receive no arguments.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Table.Signals
{
    public class AfterPushoutSignal : Signal {}
}
