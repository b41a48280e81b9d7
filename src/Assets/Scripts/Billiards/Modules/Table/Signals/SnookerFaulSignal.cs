/*
 * Signal that carries SnookerFaulSignalData and an int to its listeners.
 */
using Assets.Scripts.Billiards.Modules.Table.SignalsData;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Table.Signals
{
    public class SnookerFaulSignal : Signal<SnookerFaulSignalData, int> {}
}
