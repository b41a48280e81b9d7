/*
 * Event data for FSM.StateChanged: the state left, the state entered, and the transition key that
 * caused the move. All three are set once in the constructor and are read-only outside the class.
 */
using System;

namespace Assets.Scripts.Common.Helpers
{
    public class FSMStateChangedArgs<TState, TTransition> : EventArgs
    {
        public TState PreviousState { get; private set; }

        public TState CurrentState { get; private set; }

        public TTransition Transition { get; private set; }

        public FSMStateChangedArgs(TState previousState, TState currentState, TTransition transition)
        {
            PreviousState = previousState;
            CurrentState = currentState;
            Transition = transition;
        }
    }
}
