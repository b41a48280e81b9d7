/*
 * Runs tutorial actions in order. The constructor hooks every action's callbacks to this step, and
 * Start performs the current action. Each finish advances the index; once it passes the end,
 * running is cleared and Finished is raised. A failed action is performed again. Start does not
 * rewind, so callers Reset first for a fresh run.
 */
using System;
using strange.extensions.injector.api;

namespace Assets.Scripts.Billiards.Modules.Tutorial
{
    public class SequenceTutorialStep : ITutorialStep
    {
        public static int MaximumFailedAttemtps = 3;

        private readonly ITutorialAction[] actions;
        private int currentAction;
        /// <summary>
        /// Counts failures across all actions of the step; only Reset clears it.
        /// </summary>
        private int failedAttempts;
        private bool running;

        public SequenceTutorialStep(params ITutorialAction[] actions)
        {
            this.actions = actions;
            foreach (var action in actions)
            {
                // An action reports to only one step. A later step built with the same action
                // overwrites these callbacks.
                action.Finished = OnActionFinished;
                action.Failed = OnActionFailed;
            }
        }

        public Action<ITutorialStep> Finished { get; set; }

        public ITutorialStep Inject(IInjector injector)
        {
            foreach (var action in actions)
            {
                injector.Inject(action);
            }
            return this;
        }

        public void Start()
        {
            running = true;
            PerformCurrentAction();
        }

        public void Stop()
        {
            running = false;
        }

        public void Reset()
        {
            currentAction = 0;
            failedAttempts = 0;
        }

        private void PerformCurrentAction()
        {
            if (currentAction < actions.Length)
            {
                actions[currentAction].Perform();
            }
            else
            {
                running = false;
                if (Finished != null)
                {
                    Finished(this);
                }
            }
        }

        private void OnActionFinished(ITutorialAction action)
        {
            if (running && action == actions[currentAction])
            {
                currentAction++;
                PerformCurrentAction();
            }
        }

        private void OnActionFailed(ITutorialAction action)
        {
            if (!running || action != actions[currentAction])
            {
                return;
            }

            // With the limit at 3, the first three failures retry the same action. The fourth
            // raises the count to 4, resets, and restarts from action 0.
            if (++failedAttempts > MaximumFailedAttemtps)
            {
                Reset();
            }
            PerformCurrentAction();
        }
    }
}
