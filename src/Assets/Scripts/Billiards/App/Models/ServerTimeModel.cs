/*
 * Calls its listeners about once per second through a single coroutine that the first
 * AddTickListener starts on the injected coroutine runner. CoroutineRunner must be injected before
 * that first call.
 */
using System;
using System.Collections;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models
{
    public class ServerTimeModel
    {
        private event Action Tick;
        private Coroutine ticking;

        [Inject]
        public ICoroutineRunner CoroutineRunner { get; set; }

        public void AddTickListener(Action listener)
        {
            Tick += listener;
            if (ticking == null)
            {
                // Only the first add starts the loop; ticking is never cleared, so later adds
                // reuse it, and removing every listener leaves it running with nothing to call.
                ticking = CoroutineRunner.StartCoroutine(TickEverySecond());
            }
        }

        public void RemoveTickListener(Action listener)
        {
            Tick -= listener;
        }

        private IEnumerator TickEverySecond()
        {
            while (true)
            {
                // The loop waits before each call, so a first listener's first tick comes about a
                // second after it is added.
                yield return new WaitForSeconds(1);
                if (Tick != null)
                {
                    Tick();
                }
            }
        }
    }
}
