/*
 * A countdown that the caller must advance once per frame. AdvanceTimer subtracts Time.deltaTime
 * while running, and when the remainder reaches zero it stops and raises Finished once. Start
 * always restarts from the full time. Stop keeps the remainder, but the next Start discards it.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class Timer
    {
        public event Action<Timer> Finished;

        private float fullTime;
        private float remainingTime;

        private bool isRunning;

        public Timer(float time)
        {
            fullTime = remainingTime = time;
            isRunning = false;
        }

        public bool IsRunning
        {
            get { return isRunning; }
        }

        public void Start()
        {
            isRunning = true;
            remainingTime = fullTime;
        }

        public void Stop()
        {
            isRunning = false;
        }

        public void AdvanceTimer()
        {
            if(isRunning)
            {
                // With a time of 1 second at a steady 60 fps, Finished fires around the 60th call,
                // and any overshoot below zero is dropped.
                remainingTime -= Time.deltaTime;
                if(remainingTime <= 0)
                {
                    Stop();
                    if (Finished != null)
                    {
                        Finished(this);
                    }
                }
            }
        }
    }
}
