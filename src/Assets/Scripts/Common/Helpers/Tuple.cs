/*
 * Mutable tuples of one to four values, each deriving from the one below, so a Tuple<A, B> can be
 * passed where a Tuple<A> is expected.
 */
using UnityEngine;


namespace Assets.Scripts.Common.Helpers
{
    public class Tuple<T>
    {
        public T First { get; set; }
        
    }

    public class Tuple<T1, T2> : Tuple<T1>
    {
        public T2 Second { get; set; }
    }

    public class Tuple<T1, T2, T3> : Tuple<T1, T2>
    {
        public T3 Third { get; set; }
    }

    public class Tuple<T1, T2, T3, T4> : Tuple<T1, T2, T3>
    {
        public T4 Fourth { get; set; }
    }
}
