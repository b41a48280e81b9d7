/*
 * A seedable pseudo-random generator in which equal seeds give equal sequences. The constructor
 * fills a 56-slot table from the seed and mixes it. Every draw then comes from internalSample,
 * which subtracts two entries 21 slots apart and writes the difference back. The public methods
 * only scale that integer, and every call advances the one shared state.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class RandomSeed
    {
        public int Seed { get { return _seed; } }

        /**********************************************************
         * Fields
         **********************************************************/
        private const int MBIG = Int32.MaxValue;
        private const int MSEED = 161803398;
        private const int MZ = 0;
        private int _inext;
        private int _inextp;
        private int _seed;
        /// <summary>
        /// Slot 0 is never touched; slots 1 to 55 hold the state.
        /// </summary>
        private List<int> _seedArray;

        /**********************************************************
        * Ctor
        **********************************************************/
        public RandomSeed(int seed)
        {
            _seed = seed;
            _seedArray = new List<int>(new int[56]);

            int lastStored = MSEED - Math.Abs(seed);
            _seedArray[55] = lastStored;

            int nextValue = 1;
            for (int i = 1; i < 55; i++)
            {
                // Since 21 and 55 share no factor, 21 * i % 55 for i = 1..54 visits each of slots
                // 1..54 once (21, 42, 8, ...). Slot 55 already holds the seed term.
                int index = (21 * i) % 55;
                _seedArray[index] = nextValue;
                nextValue = lastStored - nextValue;
                if (nextValue < 0)
                    nextValue += MBIG;

                lastStored = _seedArray[index];
            }

            for (int j = 1; j < 5; j++)
            {
                for (int k = 1; k < 56; k++)
                {
                    // Each entry is reduced by the one 31 slots ahead, wrapping within 1..55. For
                    // k = 1 that partner is slot 32.
                    _seedArray[k] -= _seedArray[1 + ((k + 30) % 55)];
                    if (_seedArray[k] < 0)
                        _seedArray[k] += MBIG;
                }
            }
            _inext = 0;
            // The cursors start 21 apart and advance together, so the gap between them stays 21
            // modulo 55.
            _inextp = 21;
            seed = 1;
        }

        /**********************************************************
         * Public Methodes
         **********************************************************/

        public int nextInt()
        {
            return (internalSample());
        }

        public int nextMax(int maxValue)
        {
            if (maxValue < 0)
                throw new ArgumentException("Argument \"maxValue\" must be positive.");

            return ((int)(sample() * maxValue));
        }

        public int nextMinMax(int minValue, int maxValue)
        {
            if (minValue > maxValue)
                throw new ArgumentException("Argument \"minValue\" must be less than or equal to \"maxValue\".");

            // Example: nextMinMax(5, 10) has range 5, and a sample of 0.5 gives 2 + 5 = 7.
            float range = (long)maxValue - minValue;
            if (range <= int.MaxValue)
            {
                return (((int)(sample() * range)) + minValue);
            }
            else
            {
                return ((int)(getSampleForLargeRange() * range + minValue));
            }
        }

        public float nextNumber()
        {
            return ((float)sample());
        }

        /**********************************************************
         * Private and Protected Methodes
         **********************************************************/

        private float getSampleForLargeRange()
        {
            int result = internalSample();
            if (internalSample() % 2 == 0)
                result = -result;

            float d = result;
            // The shift and the division map the signed draw onto a fraction. A draw of 0 gives
            // 2147483646 / 4294967293, about 0.5.
            d += 2147483646f;
            d /= 4294967293f;

            return (d);
        }

        private int internalSample()
        {
            int inext = _inext;
            int inextp = _inextp;

            if (++inext >= 56)
                inext = 1;

            if (++inextp >= 56)
                inextp = 1;

            int result = _seedArray[inext] - _seedArray[inextp];
            if (result < 0)
                result += MBIG;

            // Writing the difference back into slot inext makes every draw change the table for
            // later draws.
            _seedArray[inext] = result;
            _inext = inext;
            _inextp = inextp;

            return (result);
        }

        protected double sample()
        {
            return (internalSample() * 4.6566128752457969E-10);
        }
    }
}
