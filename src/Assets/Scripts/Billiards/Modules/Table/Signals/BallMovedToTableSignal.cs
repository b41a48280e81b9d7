/*
 * Signal that passes a ball's BallController to its listeners.
 */
using Assets.Scripts.Billiards.Modules.Table.Balls;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Table.Signals
{
    public class BallMovedToTableSignal : Signal<BallController> {}
}
