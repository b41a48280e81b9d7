/*
 * Drives the tutorial one step at a time. Setup picks the starting index, and the current step is
 * published to the table model, reset and started. When a step finishes, it is recorded with the
 * app model and the next step starts; past the last step nothing more runs. Start launches a step
 * if Setup already chose one. Setup launches it directly only when registeredWithContext is
 * already set.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Tutorial
{
    public class TutorialEngine : StrangeBehaviour
    {
        [Inject]
        public AppTutorialModel AppTutorialModel { get; set; }

        [Inject]
        public ITableTutorialModel TableTutorialModel { get; set; }

        private int currentStep = -1;

        public List<ITutorialStep> TutorialSteps { get; set; }

        protected override void Start()
        {
            base.Start();
            if (currentStep >= 0)
            {
                StartCurrentStep();
            }
        }

        public void Setup(int startStep)
        {
            currentStep = startStep;
            if (registeredWithContext)
            {
                StartCurrentStep();
            }
        }

        private void StartCurrentStep()
        {
            if (currentStep < TutorialSteps.Count)
            {
                var step = TutorialSteps[currentStep];
                TableTutorialModel.TutorialStep.Value = currentStep;
                step.Finished = OnStepFinished;
                step.Reset();
                step.Start();
            }
        }

        private void OnStepFinished(ITutorialStep step)
        {
            AppTutorialModel.FinishStep(currentStep);
            currentStep++;
            StartCurrentStep();
        }

        protected override void OnDestroy()
        {
            // Stopping the running step makes it ignore action callbacks that arrive after
            // destruction.
            if (TutorialSteps != null && currentStep >= 0 && currentStep < TutorialSteps.Count)
            {
                TutorialSteps[currentStep].Stop();
            }
            base.OnDestroy();
        }
    }
}
