/*
 * A generic finite-state machine. A table maps each source state and transition key to a target
 * state, and AddTransitions fills it. ChangeState looks up the current state's entry, moves to the
 * target, and raises StateChanged. PreviousState starts equal to the initial state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class FSM<TState, TTransition>
    {
        private readonly Dictionary<TState, Dictionary<TTransition, TState>> transitions = new Dictionary<TState, Dictionary<TTransition, TState>>();

        public event EventHandler<FSMStateChangedArgs<TState, TTransition>> StateChanged;

        public TState CurrentState { get; private set; }

        public TState PreviousState { get; private set; }

        public FSM(TState initialState)
        {
            CurrentState = initialState;
            PreviousState = initialState;
        }

        public KeyValuePair<TTransition, TState> CreateTransition(TTransition transition, TState target)
        {
            return new KeyValuePair<TTransition, TState>(transition, target);
        }

        public void AddTransitions(TState from, IEnumerable<KeyValuePair<TTransition, TState>> newTransitions)
        {
            if (!transitions.ContainsKey(from))
                transitions[from] = new Dictionary<TTransition, TState>();
            // A key already present for the same source state is overwritten, so the last target
            // added wins.
            foreach (var transition in newTransitions)
                transitions[from][transition.Key] = transition.Value;
        }

        public bool ChangeState(TTransition transition)
        {
            Dictionary<TTransition, TState> fromCurrent;
            TState target;
            // An unknown state or transition logs a warning and returns false, leaving both states
            // unchanged.
            if (!transitions.TryGetValue(CurrentState, out fromCurrent) || !fromCurrent.TryGetValue(transition, out target))
            {
                Debug.LogWarningFormat("No transition {0} from {1}", transition, CurrentState);
                return false;
            }
            // PreviousState is saved before CurrentState is overwritten, so the event reports both
            // the old and the new state.
            PreviousState = CurrentState;
            CurrentState = target;
            if (StateChanged != null)
                StateChanged(this, new FSMStateChangedArgs<TState, TTransition>(PreviousState, CurrentState, transition));
            return true;
        }
    }
}
