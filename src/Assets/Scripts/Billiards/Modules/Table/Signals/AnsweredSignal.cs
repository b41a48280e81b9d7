/*
 * Signal that carries a GameLogicAnswers value and an int.
 */
using Assets.Scripts.Billiards.Modules.Table.Model;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.Modules.Table.Signals
{
    public class AnsweredSignal : Signal<GameLogicAnswers, int> {}
}
