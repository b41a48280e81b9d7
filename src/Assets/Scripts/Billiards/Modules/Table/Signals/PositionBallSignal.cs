/*
 * Signal that carries an int, a Vector2 position and a string.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Table.Signals
{
    public class PositionBallSignal : Signal<int, Vector2, string> {}
}
